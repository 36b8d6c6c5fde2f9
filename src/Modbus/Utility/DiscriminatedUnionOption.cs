namespace Modbus.Utility;

/// <summary>
/// Discriminated union option.
/// </summary>
public enum DiscriminatedUnionOption
{
    /// <summary>
    /// Option A.
    /// </summary>
    A,

    /// <summary>
    /// Option B.
    /// </summary>
    B,
}
