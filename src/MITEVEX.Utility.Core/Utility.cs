using System.Text;

namespace MITEVEX.Utility.Core;

public static class Utility
{
    /// <summary>
    /// One char for each byte, in order; bytes that are not printable ASCII are left out unless alsoNotChar.
    /// Returns def when nothing is left.
    /// </summary>
    public static string BytesToChars(byte[] bytes, bool alsoNotChar, string def)
    {
        var sb = new StringBuilder();
        // Each kept byte becomes the char with the same code, so 0x41 gives 'A'. Bytes above 0x7E
        // appear only with alsoNotChar.
        foreach (var b in bytes)
            if (alsoNotChar || b is >= 0x20 and <= 0x7E)
                sb.Append((char)b);

        return sb.Length > 0 ? sb.ToString() : def;
    }
}
