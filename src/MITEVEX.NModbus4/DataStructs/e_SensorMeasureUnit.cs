/*
 * Byte codes for a sensor reading's unit, either parts per million or percent by volume.
 */
namespace MITEVEX.NModbus4.DataStructs
{
    public enum e_SensorMeasureUnit : byte
    {
        Unit_PPM = 8,
        Unit_PercVol = 14
    }
}
