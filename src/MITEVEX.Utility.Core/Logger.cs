using System;

namespace MITEVEX.Utility.Core;

/// <summary>
/// Writes only ex.Message, with no stack trace or inner exceptions; ex must not be null.
/// </summary>
public static class Logger
{
    /// <summary>
    /// Writes an error line to standard error.
    /// </summary>
    public static void E(string message, Exception ex, string source) =>
        Console.Error.WriteLine($"[{source}] {message}: {ex.Message}");
}
