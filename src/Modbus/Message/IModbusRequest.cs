namespace Modbus.Message;

/// <summary>
/// Message request contract. Need to validate response.
/// </summary>
public interface IModbusRequest : IModbusMessage
{
    /// <summary>
    /// Performs validation on the slave response.
    /// </summary>
    /// <param name="response">The slave's response.</param>
    void ValidateResponse(IModbusMessage response);
}
