/*
 * Pins down the register conversions of SrxxxxxUtility and SrxxxxxModbusRegisters with fixed
 * cases: ASCII text, gas codes, packed serial settings, concentrations in both directions, bump
 * dates and results, the joined error word, and date and password registers.
 */
using System;
using System.Globalization;
using MITEVEX.NModbus4.DataStructs;
using Xunit;
using static MITEVEX.NModbus4.DataStructs.SrxxxxxUtility;

namespace MITEVEX.NModbus4.Tests;

public class SrxxxxxUtilityTests
{
    /// <summary>
    /// xUnit makes a new instance for each test, so every test formats with dots as decimal
    /// separators.
    /// </summary>
    public SrxxxxxUtilityTests() => CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;

    /// <summary>
    /// Each register holds two characters, the first in the high byte; length -1 fits the text, a
    /// larger length pads with zero registers, and empty text reads back as "---".
    /// </summary>
    [Theory]
    [InlineData("ABC", -1, new ushort[] { 0x4142, 0x4300 }, "ABC")]
    [InlineData("AB", 3, new ushort[] { 0x4142, 0, 0 }, "AB")]
    [InlineData("", 2, new ushort[] { 0, 0 }, "---")]
    public void TextGoesToRegistersAndBack(string text, int length, ushort[] regs, string readBack)
    {
        Assert.Equal(regs, text.StringToModbusAscii(length));
        Assert.Equal(readBack, regs.ModbusAsciiToString());
    }

    /// <summary>
    /// Registers are read last first and the text is trimmed, so 0x4142 then 0x4320 gives "ABC";
    /// alsoNotChar keeps the zero byte.
    /// </summary>
    [Theory]
    [InlineData(new ushort[] { 0x4100 }, true, "A\0")]
    [InlineData(new ushort[] { 0x4320, 0x4142 }, false, "ABC")]
    public void ReversedTextReadsRegistersBackwardsTrimmed(ushort[] regs, bool alsoNotChar, string expected) =>
        Assert.Equal(expected, regs.ReversedModbusAsciiToString(alsoNotChar));

    /// <summary>
    /// Codes 7 and 12 both name CO2, and an unknown code gives the default.
    /// </summary>
    [Theory]
    [InlineData(7, "CO2")]
    [InlineData(12, "CO2")]
    [InlineData(0, "?")]
    public void GasCodeGivesName(ushort gas, string expected) =>
        Assert.Equal(expected, SensorGasToString(gas, "?"));

    /// <summary>
    /// Address fills bits 0-7, parity bits 8-9 and baud rate bits 10-12, so 1 | 2&lt;&lt;8 |
    /// 5&lt;&lt;10 = 0x1601; parity 7 and rate 15 are masked to 3 and 7, and bits 13-15 are ignored
    /// on read.
    /// </summary>
    [Theory]
    [InlineData(1, 2, 5, 0x1601, 1, 2, 5)]
    [InlineData(0x12, 7, 15, 0x1F12, 0x12, 3, 7)]
    public void SerialSettingsPackIntoOneWord(byte address, byte parity, byte baudRate, ushort word,
        byte readAddress, byte readParity, byte readBaudRate)
    {
        Assert.Equal(word, ModbusSpecToUshort(address, parity, baudRate));
        UshortToModbusSpec((ushort)(word | 0xE000), out var a, out var p, out var b);
        Assert.Equal((readAddress, readParity, readBaudRate), (a, p, b));
    }

    /// <summary>
    /// Both overloads divide by 100 and show two decimals.
    /// </summary>
    [Fact]
    public void OutputValueIsHundredths()
    {
        Assert.Equal("12.34", OutputValueToString((ushort)1234));
        Assert.Equal("12.34", OutputValueToString(1234f));
    }

    /// <summary>
    /// Resolution -1 gives one decimal and -4 gives four; with lelFactor 50, 5000 ppm at resolution
    /// 2 shows "1" unless calibrating, and unit mg gives the default.
    /// </summary>
    [Theory]
    [InlineData(35f, "ppm", -1, 0f, false, "35.0")]
    [InlineData(35f, "% vol", -4, 0f, false, "0.0035")]
    [InlineData(5000f, "ppm", 2, 50f, false, "1")]
    [InlineData(5000f, "ppm", 0, 50f, true, "5000")]
    [InlineData(35f, "mg", 0, 0f, false, "---")]
    public void MeasureValueText(float value, string unit, short resolution, float lelFactor, bool isCalibration, string expected) =>
        Assert.Equal(expected, MeasureValueToString(value, unit, resolution, "---", lelFactor, isCalibration));

    /// <summary>
    /// 1234 in % vol at resolution -1 reads 12.3, which is 123000 ppm and writes back as 1230; with
    /// lelFactor 50, calibration turns 250 into 2.5 rather than 5.0.
    /// </summary>
    [Theory]
    [InlineData(350, "ppm", 0, 0f, false, "350", 350f, 350f, 350)]
    [InlineData(1234, "% vol", -1, 0f, false, "12.3", 12.3f, 123000f, 1230)]
    [InlineData(5000, "ppm", -1, 50f, false, "1.0", 1f, 5000f, 5000)]
    [InlineData(250, "% vol", -1, 50f, false, "5.0", 5f, 25000f, 250)]
    [InlineData(250, "% vol", -1, 50f, true, "2.5", 2.5f, 25000f, 250)]
    [InlineData(7, "mg", 0, 0f, false, "---", 0f, 0f, 0)]
    public void ConcentrationConvertsBothWays(ushort measure, string unit, short resolution, float lelFactor, bool isCalibration,
        string text, float value, float ppm, ushort register)
    {
        Assert.Equal(text, ConcentrationValueToString(measure, unit, resolution, "---", lelFactor, isCalibration));
        Assert.Equal(value, ConcentrationValueToFloat(measure, unit, resolution, lelFactor, isCalibration));
        Assert.Equal(ppm, FloatValueToFloatPpm(value, unit, lelFactor, isCalibration));
        Assert.Equal(register, FloatToModbusConc(value, unit, lelFactor, isCalibration));
    }

    /// <summary>
    /// Register 169 holds the day in the high byte and the month in the low byte; register 170
    /// holds the year past 2000 high and a status low that must be zero; month 13 yields false and
    /// the minimum date.
    /// </summary>
    [Theory]
    [InlineData(0x1103, 0x1900, true, 2025, 3, 17)]
    [InlineData(0x1103, 0x1901, false, 2025, 3, 17)]
    [InlineData(0x110D, 0x1900, false, 1, 1, 1)]
    public void BumpDateReadsDayMonthYearAndStatus(ushort r169, ushort r170, bool valid, int year, int month, int day) =>
        Assert.Equal((valid, new DateTime(year, month, day)), BumpDateGet(r169, r170));

    /// <summary>
    /// Register 107 is the low word and 106 the high word: 0x0010 | 0x0001 &lt;&lt; 16 = 0x10010.
    /// </summary>
    [Theory]
    [InlineData(e_ERROR_STATUS.ERR_ZERO_AUX, true)]
    [InlineData(e_ERROR_STATUS.ERR_ADC, false)]
    public void MeasureErrorJoinsRegisters107Low106High(e_ERROR_STATUS flag, bool expected)
    {
        var status = new SrxxxxxModbusRegisters.MEASURE_STATUS { errorStatus107 = 0x0010, errorStatus106 = 0x0001 };
        Assert.Equal(0x10010u, status.MeasureStatusError());
        Assert.Equal(expected, SrxxxxxModbusRegisters.MEASURE_STATUS.MeasureStatusErrorHasFlag(status.MeasureStatusError(), flag));
    }

    /// <summary>
    /// One flag alone gives Success or Fail; both flags give Unknown and neither gives Ongoing.
    /// </summary>
    [Theory]
    [InlineData(1, 0, e_BumpResult.Success)]
    [InlineData(0, 1, e_BumpResult.Fail)]
    [InlineData(1, 1, e_BumpResult.Unknown)]
    [InlineData(0, 0, e_BumpResult.Ongoing)]
    public void BumpResultFromFlags(byte ok, byte fail, e_BumpResult expected) =>
        Assert.Equal(expected, new SrxxxxxModbusRegisters.FLAGS_300 { flagBumpOk = ok, flagBumpFail = fail }.BumpResultGet());

    /// <summary>
    /// 29 February survives the round trip in 2024 but is rejected in 2023.
    /// </summary>
    [Fact]
    public void DateRegistersHoldTheDay()
    {
        var day = new DateTime(2024, 2, 29);
        Assert.True(new SrxxxxxModbusRegisters.DATE().FromDate(day).ToDateTime(out var read));
        Assert.Equal(day, read);
        Assert.False(new SrxxxxxModbusRegisters.DATE { year = 2023, month = 2, dayMonth = 29 }.ToDateTime(out _));
    }

    /// <summary>
    /// Unset registers read as null; the last digit pair goes in the first register, yet both
    /// register orders shown read back as "123456".
    /// </summary>
    [Fact]
    public void PasswordRegistersReadBackThePassword()
    {
        var psw = new SrxxxxxModbusRegisters.PSW();
        Assert.Null(psw.FromUshortData());
        Assert.Equal(new ushort[] { 0x3536, 0x3334, 0x3132 }, psw.ToUshortData("123456"));
        Assert.Equal("123456", psw.FromUshortData());
        Assert.Equal("123456", new SrxxxxxModbusRegisters.PSW(new ushort[] { 0x3132, 0x3334, 0x3536 }).FromUshortData());
        Assert.Equal("000000", new SrxxxxxModbusRegisters.PSW(new ushort[3]).FromUshortData());
    }
}
