using System;
using Modbus.IO;

namespace Modbus.Device
{
    /// <summary>
    /// Contract for Modbus serial master implementation
    /// </summary>
    public interface IModbusSerialMaster : IModbusMaster, IDisposable
    {
        /// <summary>
        /// Gets the serial transport.
        /// </summary>
        /// <value>The serial transport.</value>
        ModbusSerialTransport Transport { get; }

        /// <summary>
        /// Returns the last request query data.  Used for testing purposes only.
        /// </summary>
        /// <param name="slaveAddress">The slave address to return data for.</param>
        /// <param name="data">The last requested query data of the specified slaveAddress</param>
        /// <returns>True if data is found for the specified slaveAddress.</returns>
        bool ReturnQueryData(byte slaveAddress, ushort data);
    }
}
