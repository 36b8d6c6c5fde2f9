// Stand-in for NModbus4's Modbus.Device.IModbusMaster (NModbus4 is not served by the package registry here).
namespace Modbus.Device;

/// <summary>
/// Modbus master device.
/// </summary>
public interface IModbusMaster
{
}
