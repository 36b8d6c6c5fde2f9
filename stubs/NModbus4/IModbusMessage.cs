// Stand-in for NModbus4's Modbus.Message.IModbusMessage (NModbus4 is not served by the package registry here).
namespace Modbus.Message;

/// <summary>
/// A message built by the master (client) that initiates a Modbus transaction.
/// </summary>
public interface IModbusMessage
{
}
