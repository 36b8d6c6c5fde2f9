/*
 * Shows how the command-line location, gas code and ppm concentration look as Modbus registers and
 * as display text, and exits with 1 when fewer than three arguments are given.
 */
using System;
using System.Linq;
using MITEVEX.NModbus4.DataStructs;

if (args.Length < 3)
{
    Console.WriteLine("usage: dotnet run --project example -- <location> <gas code> <concentration ppm>");
    return 1;
}

// the location text as the device holds it, in its 12 registers
var location = args[0].StringToModbusAscii(12);
Console.WriteLine($"location registers: {string.Join(" ", location.Select(r => r.ToString("X4")))}");
Console.WriteLine($"location read back: {location.ModbusAsciiToString()}");

Console.WriteLine($"gas: {SrxxxxxUtility.SensorGasToString(ushort.Parse(args[1]), "unknown")}");

var ppm = float.Parse(args[2]);
Console.WriteLine($"concentration: {SrxxxxxUtility.MeasureValueToString(ppm, "ppm", -1, "---")} ppm");
// The same ppm value is shown as % vol at four decimals, so 35 gives 0.0035.
Console.WriteLine($"concentration: {SrxxxxxUtility.MeasureValueToString(ppm, "% vol", -4, "---")} % vol");
return 0;
