// Stand-in for NModbus4's Modbus.IO.ModbusSerialTransport (NModbus4 is not served by the package registry here).
namespace Modbus.IO;

/// <summary>
/// Transport for serial protocols.
/// </summary>
public class ModbusSerialTransport
{
}
