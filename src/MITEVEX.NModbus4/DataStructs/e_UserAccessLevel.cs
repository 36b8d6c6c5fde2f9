/*
 * Two byte-sized access levels, where User is zero and therefore the default value.
 */
namespace MITEVEX.NModbus4.DataStructs
{
    public enum e_UserAccessLevel : byte
    {
        User = 0,
        Config = 1,
    }
}
