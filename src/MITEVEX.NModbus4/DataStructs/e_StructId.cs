namespace MITEVEX.NModbus4.DataStructs
{
    /// <summary>
    /// Enum dei Flag read/write.<br/>
    /// Ogni valore rappresenta l'ID dei vari dati di read/write.<br/>
    /// Può essere utilizzato col modbus TCP per struct singole. <br/>
    /// </summary>
    public enum e_StructId : ushort
    {
        /// <summary>
        /// Every value is an explicit ID, so declaration order carries no meaning; keep each ID
        /// unique.
        /// </summary>
        Flag400s = 400,
        Flag300s = 300,
        Config200s = 200,
        Measure = 100,
        Config109s = 109,
        Config197s = 197,
        Config600s = 600,
    }
}
