namespace MITEVEX.NModbus4.DataStructs
{
    public enum e_SENSOR_GAS : byte
    {
        GAS_FIRST = 0,
        GAS_AIR = 0,
        GAS_O2,
        GAS_CO,
        GAS_NO,
        GAS_SO2,
        GAS_NO2,
        GAS_CxHy, // Catalytic sensors for HC or LEL
        GAS_CO2IR,
        GAS_H2S,
        GAS_NH3,
        GAS_H2,
        GAS_CH4IR, // Infared sensors for HC or LEL
        GAS_CO2,
        GAS_MAX_AUTHORIZED = GAS_CO2,
        /// <summary>
        /// GAS_MAX is 13, one past GAS_CO2 (12); GAS_UNKNOWN at 14 stays outside that range.
        /// </summary>
        GAS_MAX,
        GAS_UNKNOWN = 14,
    }
}
