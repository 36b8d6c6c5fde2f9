namespace MITEVEX.NModbus4.DataStructs
{
    /// <summary>
    /// Values are implicit and follow declaration order, so inserting or reordering a member shifts
    /// the byte code of every later one; add new codes just before Max.
    /// </summary>
    public enum e_SENSOR_CODE : byte
    {
        YAJS004 = 0,
        YAJS007,
        YAJS006,
        YAJS010,
        YAJS009,
        YAJS001,
        // Gassard
        YAJS002, // Sensor 3 WIRE SO2      0-200PPM
        YAJS003, // Sensor 3 WIRE SO2      0-20PPM
        YAJS015, // Sensor 3 WIRE NO2     0-20PPM
        YAJS016, // Sensor 3 WIRE NO2     0-10PPM
        YAJS017, // Sensor 3 WIRE CO2     0-2000PPM
        // YAJS018 is reserved (SO2 0 - 50 ppm -3 wire) replaced by AJMT010001SE
        YAJS018, // Sensor 3 WIRE tempo risposta < da 20sec e risoluzione migliore 0,01
        YAJS011, // Sensor 3 WIRE CO       0-20PPM
        YAJS012, // Sensor 3 WIRE HYDRIDE  0-50PPM
        YAJS013, // Sensor 3 WIRE CO       0-200PPM
        YAJS014, // Sensor 3 WIRE NO2      0-50PPM
        // Sentera
        YAJS021, // Sensor 3 WIRE CO       0-2000PPM
        YAJS019, // Sensor 3 WIRE HCN      0-50PPM
        YAJS020, // SENSOR 3 WIRE O2 (0-30?)
        YAJS022, // Sensor 3 WIRE IR CH4   0-100% LEL
        YAJS023, // Sensor 3 WIRE IR CO2   0-2000PPM
        YAJS024, // Sensor 3 WIRE IR CO2   0-5%
        YAJS025, // Sensor 3 WIRE IR CO2   0-15%
        YAJS005, // Sensor 3 WIRE NO       0-100PPM
        YAJS008,
        //Sentera replaced
        YAJS026, // Sensor 3 WIRE IR CO2   0-2000PPM 
        YAJS027, // Sensor 3 WIRE IR CO2   0-5%
        YAJS028, // Sensor 3 WIRE IR CO2   0-15%
        // Alphasense
        AJMT010001SE, // Sensor 3W SO2 mass flow 0-50ppm
        /// <summary>
        /// Max equals the number of codes (29) and is not a sensor; Invalid sits at 255, outside
        /// that range.
        /// </summary>
        Max,
        Invalid = 255,
    }
}
