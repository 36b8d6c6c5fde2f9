namespace Modbus.Data;

/// <summary>
/// Modbus data type
/// </summary>
public enum ModbusDataType
{
    /// <summary>
    /// Holding register data (16 bits). This is what you want most of the time.
    /// </summary>
    HoldingRegister,

    /// <summary>
    /// Input register data (16 bits)
    /// </summary>
    InputRegister,

    /// <summary>
    /// Coil data (1 bit)
    /// </summary>
    Coil,

    /// <summary>
    /// Input data (1 bit)
    /// </summary>
    Input
}
