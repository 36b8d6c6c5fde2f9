namespace Modbus.Data;

/// <summary>
/// modbus Collection data. Include single and multiple data.
/// </summary>
public interface IModbusMessageDataCollection
{
    /// <summary>
    /// Gets NetworkBytes from data collection.
    /// </summary>
    /// <value>The NetWorkBytes.</value>
    byte[] NetworkBytes { get; }

    /// <summary>
    /// Gets the byte count.
    /// </summary>
    /// <value>The byte count.</value>
    byte ByteCount { get; }
}
