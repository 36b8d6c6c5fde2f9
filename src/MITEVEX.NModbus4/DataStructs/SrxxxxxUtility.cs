using System;
using System.Linq;
using System.Runtime.InteropServices;

namespace MITEVEX.NModbus4.DataStructs;

/// <summary>
/// Converts between device registers and text or numbers. Register text holds two chars per
/// register, with the first char in the high byte.
/// </summary>
public static class SrxxxxxUtility
{
    /// <summary>
    /// Both CO2 codes give "CO2"; the tests use 7 and 12. Any code not listed, 0 included, returns
    /// fallback.
    /// </summary>
    public static string SensorGasToString(ushort sensorGas, string fallback) =>
        sensorGas switch
        {
            (ushort)e_SENSOR_GAS.GAS_CO2IR or (ushort)e_SENSOR_GAS.GAS_CO2 => "CO2",
            (ushort)e_SENSOR_GAS.GAS_O2 => "O2",
            (ushort)e_SENSOR_GAS.GAS_CO => "CO",
            (ushort)e_SENSOR_GAS.GAS_NO => "NO",
            (ushort)e_SENSOR_GAS.GAS_SO2 => "SO2",
            (ushort)e_SENSOR_GAS.GAS_NO2 => "NO2",
            (ushort)e_SENSOR_GAS.GAS_CxHy => "CxHy",
            (ushort)e_SENSOR_GAS.GAS_H2S => "H2S",
            (ushort)e_SENSOR_GAS.GAS_NH3 => "NH3",
            (ushort)e_SENSOR_GAS.GAS_H2 => "H2",
            (ushort)e_SENSOR_GAS.GAS_CH4IR => "CH4",
            _ => fallback
        };

    /// <summary>
    /// Reads each register high byte first, so {0x4142, 0x4300} gives "ABC". The 0x00 byte is
    /// dropped because only printable ASCII 0x20..0x7E is kept unless alsoNotChar. When nothing is
    /// kept, def is returned. regs must not be null.
    /// </summary>
    public static string ModbusAsciiToString(this ushort[] regs, bool alsoNotChar = false, string def = "---")
    {
        // Convert ushort[] to byte[] (2 bytes per ushort)
        byte[] bytes = new byte[regs.Length * 2];
        int byteIndex = 0;
        for (int i = 0; i < regs.Length; i++)
        {
            bytes[byteIndex++] = (byte)((regs[i] >> 8) & 0xFF); // High byte
            bytes[byteIndex++] = (byte)(regs[i] & 0xFF);        // Low byte
        }

        string converted = MITEVEX.Utility.Core.Utility.BytesToChars(bytes, alsoNotChar, def);

        Array.Resize(ref bytes, 0);

        return converted;
    }

    /// <summary>
    /// Reverses the order of the registers, not the two bytes inside each, then trims whitespace.
    /// {0x4320, 0x4142} reads "ABC " and trims to "ABC". A 0x00 kept by alsoNotChar is not
    /// whitespace and stays, so {0x4100} gives "A\0".
    /// </summary>
    public static string ReversedModbusAsciiToString(this ushort[] regsReversed, bool alsoNotChar = false, string def = "---") =>
        ModbusAsciiToString(regsReversed.Reverse().ToArray(), alsoNotChar, def).Trim();


    /// <summary>
    /// Writes two chars per register, first char in the high byte. Each char must be 0..0xFF to fit
    /// its byte. Null or empty text gives no registers before padding.
    /// </summary>
    public static ushort[] StringToModbusAscii(this string str, int requiredFinalLength = -1)
    {
        ushort[] ret;
        // Create result array with proper size (2 chars per ushort)
        if (str?.Length > 0)
        {
            // One register per two chars, rounded up: 3 chars take 2 registers, and the last has a
            // zero low byte.
            ret = new ushort[str.Length / 2 + str.Length % 2];

            // Convert string chars to ushorts
            for (int i = 0, j = 0; i < ret.Length && j < str!.Length; i++)
            {
                // First char in high byte
                ret[i] = (ushort)(str[j++] << 8);

                // Second char in low byte if available
                if (j < str.Length)
                    ret[i] |= str[j++];
            }
        }
        else
            ret = new ushort[0];


        // Only pads, never cuts. Text longer than requiredFinalLength keeps all its registers, and
        // the default -1 leaves the length as it is.
        if (requiredFinalLength > ret.Length)
        {
            // Array.Resize fills the new registers with 0, so "AB" with length 3 gives {0x4142, 0,
            // 0}.
            Array.Resize(ref ret, requiredFinalLength);
            for (int i = ret.Length; i < requiredFinalLength; i++)
                ret[i] = 0;
        }

        return ret;
    }

    /// <summary>
    /// Bits 0..7 hold the address, 8..9 the parity and 10..12 the baud rate. Inputs are masked, so
    /// out-of-range parity or baud lose their upper bits instead of spilling into other fields, and
    /// bits 13..15 are always 0. For example, 1, 2, 5 gives 0x01 | 0x200 | 0x1400 = 0x1601.
    /// </summary>
    public static ushort ModbusSpecToUshort(byte address, byte parity, byte baudRate) =>
        (ushort)((address & 0xFF) | ((parity & 3) << 8) | ((baudRate & 7) << 10));

    /// <summary>
    /// Unpacks the layout of ModbusSpecToUshort. Bits 13..15 are ignored, so 0xF601 unpacks the
    /// same as 0x1601.
    /// </summary>
    public static void UshortToModbusSpec(ushort value, out byte address, out byte parity, out byte baudRate)
    {
        address = (byte)(value & 0xFF);
        parity = (byte)((value >> 8) & 3);
        baudRate = (byte)((value >> 10) & 7);
    }

    /// <summary>
    /// The value is in hundredths of mA or V, so 1234 gives "12.34". The decimal separator follows
    /// the current culture.
    /// </summary>
    public static string OutputValueToString(ushort value_mAorV) =>
        $"{value_mAorV / 100.0:0.00}";

    /// <summary>
    /// Uses the same hundredths scale as the ushort overload; digits beyond hundredths are rounded
    /// by the format.
    /// </summary>
    public static string OutputValueToString(float value_mAorV) =>
        $"{value_mAorV / 100.0:0.00}";

    /// <summary>
    /// measureInput is in ppm. Without a LEL factor, or during calibration, "ppm" shows it as is
    /// and "% vol" divides by 10000. Otherwise both units show percent of LEL as ppm / 10000 * 100
    /// / lelFactor, so 5000 ppm at factor 50 gives 1. Any other unit returns measureMissing.
    /// </summary>
    public static string MeasureValueToString(
        float measureInput,
        string measureValueUnit,
        short measureResolution,
        string measureMissing,
        float lelFactor = 0,
        bool isCalibration = false)
    {
        // Only a negative resolution sets decimals, using its absolute value: -1 gives "f1". Zero
        // or positive gives none, so 2 shows "1", not "1.00".
        measureResolution = measureResolution < 0 ? Math.Abs(measureResolution) : (short)0;
        return measureValueUnit switch
            {
                "ppm" when lelFactor == 0 || isCalibration => measureInput.ToString($"f{measureResolution}"),
                "% vol" when lelFactor == 0 || isCalibration => (measureInput / 10000f).ToString($"f{measureResolution}"),
                "ppm" or "% vol" => (measureInput / 10000f * 100f / lelFactor).ToString($"f{measureResolution}"),
                _ => measureMissing
            };
    }

    /// <summary>
    /// measure is the raw register. For "ppm" it is whole ppm; for "% vol" it is hundredths of a
    /// percent, so 1234 at resolution -1 shows "12.3". With a LEL factor outside calibration the
    /// result is percent of LEL: 5000 ppm at 50 gives 1.0, and 250 in "% vol" at 50 gives 2.5 / 50
    /// * 100 = 5.0. Other units return measureMissing.
    /// </summary>
    public static string ConcentrationValueToString(
        ushort measure,
        string measureValueUnit,
        short measureResolution,
        string measureMissing,
        float lelFactor = 0,
        bool isCalibration = false)
    {
        // Applies the same resolution rule as MeasureValueToString: a negative value means that
        // many decimals, otherwise none.
        measureResolution = measureResolution < 0 ? Math.Abs(measureResolution) : (short)0;
        return measureValueUnit switch
            {
                "ppm" when lelFactor == 0 || isCalibration => ((float)measure).ToString($"f{measureResolution}"),
                "% vol" when lelFactor == 0 || isCalibration => (measure / 100f).ToString($"f{measureResolution}"),
                "ppm" => (measure / 10000f * 100f / lelFactor).ToString($"f{measureResolution}"),
                "% vol" => (measure / 100f * 100f / lelFactor).ToString($"f{measureResolution}"),
                _ => measureMissing
            };
    }

    /// <summary>
    /// Uses the same scaling as ConcentrationValueToString but returns a number rounded to the
    /// resolution. An unknown unit gives 0.
    /// </summary>
    public static float ConcentrationValueToFloat(
        ushort measure,
        string measureValueUnit,
        short measureResolution,
        float lelFactor = 0,
        bool isCalibration = false)
    {
        measureResolution = measureResolution < 0 ? Math.Abs(measureResolution) : (short)0;
        var d = measureValueUnit switch
            {
                "ppm" when lelFactor == 0 || isCalibration => measure,
                "% vol" when lelFactor == 0 || isCalibration => measure / 100f,
                "ppm" => measure / 10000f * 100f / lelFactor,
                "% vol" => measure / 100f * 100f / lelFactor,
                _ => 0
            };

        // Rounds by scaling: 12.34 at -1 becomes 123.4, is rounded to 123 and divided back to
        // 12.3. Math.Round rounds halves to the even neighbour by default.
        var m = (float)Math.Pow(10, measureResolution);
        return (float)Math.Round(d * m) / m;
    }

    /// <summary>
    /// Turns a value from ConcentrationValueToFloat back into ppm. "% vol" is multiplied by 10000,
    /// and percent of LEL by lelFactor / 100 * 10000, so 5 at factor 50 gives 25000. An unknown
    /// unit returns measure unchanged.
    /// </summary>
    public static float FloatValueToFloatPpm(
        float measure,
        string measureValueUnit,
        float lelFactor = 0,
        bool isCalibration = false) =>
        measureValueUnit switch
            {
                "ppm" when lelFactor == 0 || isCalibration => measure,
                "% vol" when lelFactor == 0 || isCalibration => measure * 10000,
                "ppm" or "% vol" => measure * lelFactor / 100f * 10000,
                _ => measure
            };

    /// <summary>
    /// Turns a displayed value back into the register scale of whole ppm or hundredths of % vol, so
    /// 12.3 gives 1230 and 5 % LEL at factor 50 in "% vol" gives 250. Casting drops any fraction,
    /// and the result must fit 0..65535. An unknown unit gives 0.
    /// </summary>
    public static ushort FloatToModbusConc(
        float measure,
        string measureValueUnit,
        float lelFactor = 0,
        bool isCalibration = false) =>
        measureValueUnit switch
            {
                "ppm" when lelFactor == 0 || isCalibration => (ushort)measure,
                "% vol" when lelFactor == 0 || isCalibration => (ushort)(measure * 100f),
                "ppm" => (ushort)(measure * lelFactor / 100f * 10000),
                "% vol" => (ushort)(measure * lelFactor / 100f * 100),
                _ => 0
            };

    /// <summary>
    /// r169 holds the day in its high byte and the month in its low byte. r170 holds the year past
    /// 2000 in its high byte and a status in its low byte. 0x1103 with 0x1900 gives 17 March 2025.
    /// </summary>
    public static (bool valid, DateTime date) BumpDateGet(ushort r169, ushort r170)
    {
        try
        {
            var bumpDay = (byte)((r169>>8) & 0xFF);
            var bumpMonth = (byte)(r169 & 0xFF);
            var bumpYear = (byte)((r170>>8) & 0xFF);
            // valid is true only for status 0. A nonzero status still returns the decoded date,
            // just with valid false.
            var result = (r170 & 0xFF) == 0;

            // A day or month out of range throws here. The catch logs it and returns (false,
            // DateTime.MinValue), as for month 13 from 0x110D.
            return (result, new DateTime(2000 + bumpYear, bumpMonth, bumpDay));
            
        }
        catch (Exception ex)
        {
            MITEVEX.Utility.Core.Logger.E($"BumpDateGet failure", ex, nameof(BumpDateGet));
            return (false, DateTime.MinValue);
        }
    }

}

/// <summary>
/// Each struct maps a run of registers byte for byte. Pack = 1 removes padding and Size fixes the
/// total, so field order and sizes must follow the register order.
/// </summary>
public static class SrxxxxxModbusRegisters
{
    /// <summary>
    /// Seven ushorts and one float fill exactly 18 bytes, the 9 registers from 100; the float
    /// measure_ppm spans two registers.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, Size = 2 * REG_COUNT)]
#pragma warning disable CS0649 // Field 'variable' is never assigned to, and will always have its default value 'default value'
    public struct MEASURE_STATUS
    {
        public  const ushort REG_FIRST = 100;
        public const ushort REG_COUNT = 9;

        /*
         * A failure in one of these resources is signaled with a single bit in the 32-bit error status field.
         * The reading to perform for fast error detection is the one obtained by using the 32-bit function code 107.
         * In contrast, the 32-bit function code 106 provides detailed error information.
         */
        public ushort calSpanStatus;               //  100 : 1       0,     1
        public ushort errorStatus107;              //  101 :         ,      see match in e_ERROR_STATUS
        public ushort errorStatus106;              //  102 :         ,      see match in e_ERROR_STATUS
        public ushort measureStatus;               //  103 :         ,      see match in e_MEASURE_STATUS
        public ushort transmitterWorkLifeH;        //  104 : hour    0,     999 999
        public ushort r103;                        //  105
        public ushort fullScale;                   //  106 : ppm     0,     65 535 ; full scale values are not defined in the register range.
        public float measure_ppm;                  //  107 : IEEE754 0,     per to the measured gas and to the full scale

        /// <summary>
        /// errorStatus107 fills the low 16 bits and errorStatus106 the high 16, so 0x0010 and
        /// 0x0001 give 0x10010.
        /// </summary>
        public uint MeasureStatusError() => errorStatus107 | (uint)errorStatus106 << 16;

        /// <summary>
        /// Returns true only when every bit of flag is set, and HasFlag with a zero flag returns
        /// true. Any exception reads as false.
        /// </summary>
        public static bool MeasureStatusErrorHasFlag(uint errorBitField, e_ERROR_STATUS flag)
        {
            try
            {
                var errBitField = (e_ERROR_STATUS)errorBitField;
                return errBitField.HasFlag(flag);
            }

            catch
            {
                // ignored
            }

            return false;
        }
    }

    /// <summary>
    /// The eight one-byte flags take 8 bytes, while Size reserves 16, the span of REG_COUNT
    /// registers.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, Size = 2 * REG_COUNT)]
    public struct FLAGS_300
    {
        public const ushort REG_FIRST = 300;
        public const ushort REG_COUNT = 8;

        //  used by ModbusData to detect need to sync memory buffer and actual device regs (when it's written locally)
        public byte flagAlarmHigh;
        public byte flagRelayStatus;
        public byte flagSensorMissing;
        public byte flagLedRedStatus;
        public byte flagLedGreenStatus;
        public byte flagBumpOk;
        public byte flagBumpFail;
        public byte flagAlarmLow;

        /// <summary>
        /// Only the value 1 counts as set. Both set reads as Unknown and neither as Ongoing.
        /// </summary>
        public e_BumpResult BumpResultGet()
        {
            if (flagBumpOk == 1 && flagBumpFail == 1)
                return e_BumpResult.Unknown;
            if (flagBumpOk == 1)
                return e_BumpResult.Success;
            return flagBumpFail == 1 ? e_BumpResult.Fail : e_BumpResult.Ongoing;
        }
    }

    /// <summary>
    /// Five ushort registers, 10 bytes, in the order year, day of year, month, day of week, day of
    /// month.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, Size = 10)]
    public struct DATE
    {
        public ushort year;
        public ushort dayYear;
        public ushort month;
        public ushort dayWeek;
        public ushort dayMonth;

        /// <summary>
        /// Fills this instance and returns a copy of it. dayWeek is 0 for Sunday, following
        /// DayOfWeek.
        /// </summary>
        public DATE FromDate(DateTime now)
        {
            dayMonth = (ushort)now.Day;
            dayWeek = (ushort)now.DayOfWeek;
            month = (ushort)now.Month;
            dayYear = (ushort)now.DayOfYear;
            year = (ushort)now.Year;

            return this;
        }

        /// <summary>
        /// Builds the date from year, month and dayMonth only; dayYear and dayWeek are not checked.
        /// An impossible date such as 29 February 2023 returns false with dateTime set to the
        /// current time.
        /// </summary>
        public bool ToDateTime(out DateTime dateTime)
        {
            try
            {
                dateTime = new DateTime(year, month, dayMonth);
                return true;
            }
            catch
            {
                dateTime = DateTime.Now;
                return false;
            }
        }

        public override string ToString()
        {
            var dateOk = ToDateTime(out var dt);
            // When the date is invalid, the text is the type name from ValueType.ToString, not the
            // field values.
            return dateOk ? dt.ToString() : base.ToString()!;
        }
    }

    /// <summary>
    /// Holds six password chars in three registers, kept in reverse register order.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, Size = 2 * REG_COUNT)]
    public struct PSW
    {
        public const ushort REG_COUNT = 3;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = REG_COUNT)]
        public ushort[] psw; // PSW, 6 ascii chars reversed (l->h), pos 5..0

        /// <summary>
        /// Reverses the register order, so {0x3132, 0x3334, 0x3536} is stored as {0x3536, 0x3334,
        /// 0x3132}. pswOrdered must not be null.
        /// </summary>
        public PSW(ushort[] pswOrdered) => psw = pswOrdered.Reverse().ToArray();

        /// <summary>
        /// Stores and returns the reversed registers, so "123456" gives {0x3536, 0x3334, 0x3132}.
        /// Shorter text is zero-padded to 3 registers; longer text is not cut.
        /// </summary>
        public ushort[] ToUshortData(string pswLength6) =>
            psw = SrxxxxxUtility.StringToModbusAscii(pswLength6, REG_COUNT).Reverse().ToArray();
    
        public string FromUshortData()
        {
            // Returns null when psw was never set. Non-printable bytes are dropped, then the text
            // is left-padded with '0' to 6 chars.
            return psw is null ? null : SrxxxxxUtility.ReversedModbusAsciiToString(psw, false, "").PadLeft(6, '0');
        }
    }

    /// <summary>
    /// 54 bytes, 27 registers: version 2, free 30, two floats 8, DATE 10, numPnt 2, calibCmd 2.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, Size = 54)]
    public struct CALPROG
    {
        public ushort version;                                    //   0 ... 
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 15)]
        public ushort[] free;                                  //   1 ...
        public float calCncGas2;                                  //  16 ...
        public float calCncGas1;                                  //  18 ...
        public DATE date;                                        //  20 ...
        public ushort numPnt;                                     //  25
        public e_CALIB_CMD calibCmd; //  26
    }

    /// <summary>
    /// 48 bytes: PSW 6, three ushorts 6, location 24, six ushorts 12.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, Size = 2 * REG_COUNT)]
    public struct CONFIG_200
    {
        public const ushort REG_FIRST = 200;
        public const ushort REG_COUNT = 24; // device declares 20, but some programming mailing lists assign users in this register as well
        public PSW psw;                                // 200..202
        public ushort calibSpanLimit;                   // 203
        public ushort calibZeroLimit;                   // 204
        public ushort pswUser;                          // 205
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
        public ushort[] location;                       // 206
        public ushort bumpThreshold_ppm;                // 218
        public ushort bumpDuration_mins;                // 219
        public ushort lowSetPoint;                      // 220
        public ushort r202;                             // 221
        public ushort alarmBuzzerDelay_mins;            // 222
        public ushort highSetPoint; // 223
    }

    /// <summary>
    /// 82 bytes: three ushorts 6, PSW 6, CALPROG 54, seven ushorts 14. Resizing PSW or CALPROG
    /// changes this block too.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, Size = 2 * REG_COUNT)]
    public struct CONFIG_600
    {
        public const ushort REG_FIRST = 600;
        public const ushort REG_COUNT = 41;
        public ushort manualBumpThreshold_ppm;    // 600    0      65 535    0
        public ushort manualCalibGasSpanCnc;      // 601    0      65 535    0
        // this is invalid, it's sort of a table with variable entries, and thus cannot be followed by a variable field such as pswConfiguration
        //    01:50                       Values of the analog output related to the measures 1
        //    01:51                       Relative span transformation factor 1
        //    01:51 01:50 01:50 01:51     Values of the analog output related to the measures 2
        //    01:52 01:52                 Relative span transformation factor 2
        //    01:53 01:53 01:52 01:52     Values of the analog output related to the measures 3
        //    01:54 01:55 01:55 01:54     Relative span transformation factor 3
        public ushort r638;                       // 638    0      65 535    0
        public PSW pswConfiguration;              // 639 ... 
        public CALPROG calProg;                   //  ... 697 
        public ushort r607;                       // 694
        public ushort r606;                       // 695
        public ushort r605;                       // 696
        public ushort buzzerFrequency;            // 697
        public ushort sensorFamily;               // 698
        public ushort analogOutput;               // 699
        public ushort modbus120OhmTermination;    // 700
        public ushort r600;                       // 701
    }

    /// <summary>
    /// As in FLAGS_300, eight byte flags with Size reserving 16 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, Size = 2 * REG_COUNT)]
    public struct FLAGS_400
    {
        public const ushort REG_FIRST = 400;
        public const ushort REG_COUNT = 8;

    
        public byte flagBuzzer;
        public byte flagBumpTest;
        public byte flagFailSafe;
        public byte alarmReverseMode;
        public byte alarmLatching;
        public byte alarmStatusDuringBump;
        public byte bumpTest;                  // ATT: Do not read this register: reading the register causes the bump
                                               //      test to be forced whit the maximum duration (30 min). The register must be written to interrupt the ongoing bump test.
        public byte analogOutputLimit;
    }

    // ReSharper disable once IdentifierTypo
    [StructLayout(LayoutKind.Sequential, Pack = 1, Size = 2 * REG_COUNT)]
    public struct CONFIG_100
    {
        /// <summary>
        /// The fields add up to 176 bytes, the 88 registers 109..196, and mac takes 6 bytes, three
        /// registers. Adding or resizing a field shifts every later one.
        /// </summary>
        public const ushort REG_FIRST = 109;
        public const ushort REG_COUNT = 88;

        public ushort manCalibStabilTimeSec;       //  109 : sec     10,    120     30
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public ushort[] gasName;                   //  110 : ascii   0,  x.x.x.x  ? 4 characters for char. (not quoted)

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
        public ushort[] commercialName;            //  114 : ascii   0,  y.y.y.y  ? 12 characters for char.
        public ushort r179;                        //  126
        public ushort maxNumConnectableDevices;    //  127 :         1,    3       3   ;
        public ushort sensorMeasureUnit;           //  128 :         0,    7       1   ; 0: ppm, 1: ppb, 2: mg/m3, 3: ug/m3, 4: ??, 5: ??, 6: ??, 7: % vol.  * if the gas is CO2* the device ranges are always ppm or % 0 it's ppm
        public ushort sensorWorkLifeH;             //  129 : hour    0,    999 999
        public ushort sensorExpectedWorkLifeH;  //  130 : hour    0,    999 999
                                                       //       CO/H2S/Cl2 sensor work life is calculated on life_time = 100000hour
                                                       //       O2 sensor work life is calculated on life_time = 75000hour
        public ushort r174;                        //  131
        public ushort measureResolution;        //  132 :         0,    2       0
        public float bumpTestLastCnc;              //  134 : IEEE754 0,    65 535  
        public ushort bumpTestLastYearStatus;      //  136 : reverse status msb yy lsb, where yy = year (0 = 2000, 99 = 2099), status (0 ok, 1 failed) ==> 0x19A0 == 2019, status 1 (failed)
        public ushort bumpTestLastDayMonth;        //  137 : reverse dm msb dd lsb, where dd = day, mm = month (1..12) ==> 0x11D4 == 17th Dec
        public ushort gas;                         //  138 :         0,    15
        public ushort output_mAorV;             //  139 : mA/V    0,    2000
        public ushort r166;                        //  140
        public ushort bleStatus;                //  141 :         0,    1       0
        public ushort machineMode;              //  142 :         0,    3       0 ; /* MEAS_OK 0x0000 Measurament O.K. MEAS_ERR 0x0001 Measurament not correct
                                                       //                                MEAS_LIM_INF 0x0002 Measurament lower than low limit conversion
                                                       //                                MEAS_LIM_SUP 0x0003 Measurament greater than high limit conversion
                                                       //                                MV_TP 0x0004 Measurament too low, press zero is advised (before zeroing)
                                                       //                                AZ_RUN 0x0010 Automatic or forced zeroing running
                                                       //                                AZ_ABSENT 0x0011 Lack Zeroing
                                                       //                                WARMUP 0x0063 Initial warm-up*/
        public SrxxxxxModbusRegisters.DATE calDate;               //  143 : word      ; /* calDate aaaa:mm:DD:WD:DY 
                                                       //                                 aaaa year    0000 0000 0000 0000 / 65535  OK 
                                                       //                                 mm month    0000 0000 0000 0000 / 0x000c12 OK 
                                                       //                                 DD day of month   0000 00  00 0000 / 0x001f31 OK  
                                                       //                                 WD day of week    0000 0000 000  0 / 07        OK 
                                                       //                                 DY day of year    0000 0000 0  000 / 366       OK */
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public ushort[] sensorSN;                  //  153 : ascii   0,  1       8 chars
        public ushort sensorFwVersion;             //  161 :         0,    FFFF    BC0D * 
        public ushort sensorCode;                  //  162 :                             8 chars ?
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public ushort[] sensorNameCode;            //  163 : ascii   0,  8 chars       
        public ushort sensorIs;                    //  171 :         0,    20000   
        public ushort sensorTemperature;           //  172 :         0,    500  *
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public ushort[] transmitterSN;             //  175 : ascii   0,  8 chars MSB..LSB
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
        public byte[] mac;                         //  183 :                             6 bytes
        public ushort hwVersion;                //  186 :         0,    65535
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public ushort[] orderNumber;               //  187 : ascii   0,  ?  ?
                                                       //       in 2024 device prints 35 while DAT file has 26
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public ushort[] transmitterCode;           //  195 : ascii    
        public ushort fwVersion;                   //  196 :        0,    65535
                                                       //       MSB = x.y 
                                                       //       LSB = z.w
                                                       //       (firmware version x.y.z.w)
        // CONFIG_200:200
        public ushort modbusSpec;                  //  197 : bit    0, 256 hardware    41218
                                                       //   Bit 15  14  13  12  11 10  9   8   7   6   5   4   3  2  1  0
                                                       //   -------------------------------------------------------
                                                       //  |  0  |  0 |  0 |  1  0 |  1 |  0 |  0 |  1 |  1 |  1 |  1 |  0 |  0 |  1 |  0 |
                                                       //   -------------------------------------------------------
                                                       //   BBBBBBBB =====> MODBUS node
                                                       //   PP     ======> Parity(00=NONE;01=ODD; 10=EVEN)
                                                       //   BBB    ======> BaudRate (011 =>2400, 100=>4800, 101 =>9600, 110 ==>19200, 111=>38400)
    };

    /// <summary>
    /// Starts right after CONFIG_100: 109 + 88 = 197.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, Size = 2 * REG_COUNT_EXT)]
    public struct CONFIG_197
    {
        public const ushort REG_FIRST = 197;
        public const ushort REG_COUNT_EXT = 2;
        public ushort convFactorLEL;                   //  197 :         30,   90                  
                                                       //         produce la proprietà del gas selezionato
                                                       //         Gas selected  Factor  lel
                                                       //         4				   50
                                                       //         3               90
                                                       //         5               100
                                                       //         6               30
                                                       //         8               100
                                                       //         9               100
                                                       //         10              50
                                                       //         11              48 
        public ushort measureStateSimplified;          //  198 :                                
                                                       //        Bit 15  14  13  12  11 10  9   8   7   6   5   4   3  2  1  0
                                                       //        ----------------------------------------------------------
                                                       //       |  x  |  x |  x |  x |  x |  x |  x |  x |  x |  x |  x |  x |  x |  x |  x |FAILLS_SAFE|
                                                       //        ----------------------------------------------------------
                                                       //        Se il  bit 0 è alto e non c'è nessun allarme = sistema OK  --> verde
                                                       //        Se il  bit 0 è alto e  c'è un allarme        = sistema KO  --> rosso
                                                       //        altrimenti                                   = sistema KO  --> rosso
    };
}

public enum e_MEASURE_STATUS : ushort
{
    // ReSharper disable once UnusedMember.Global
    MEAS_OK = 0,
    // ReSharper disable once UnusedMember.Global
    MEAS_ERR = 1,
    // ReSharper disable once UnusedMember.Global
    MEAS_LIM_INF = 2,
    // ReSharper disable once UnusedMember.Global
    MEAS_LIM_SUP = 3,
    // ReSharper disable once UnusedMember.Global
    AZ_RUN = 16,
    // ReSharper disable once UnusedMember.Global
    AZ_ABSENT = 17,
    WARMUP = 99,
    MEAS_STATUS_INVALID = 255
}

// ReSharper disable once IdentifierTypo
// ReSharper disable once InconsistentNaming
[Flags]
public enum e_ERROR_STATUS : uint
{

    /// <summary>
    /// One bit per member. MeasureStatusError puts errorStatus107 in bits 0..15 and errorStatus106
    /// in bits 16..31, so ERR_ZERO_AUX, 65536, is bit 0 of errorStatus106.
    /// </summary>
    ERR_ADC = 1,
    ERR_NTC_OPEN = 2,
    ERR_NTC_SHORT = 4,
    ERR_FL_SETUP = 8,
    ERR_FL_CACHE = 16,
    ERR_FL_ERASE = 32,
    ERR_FL_WRITE = 64,
    ERR_FL_READ = 128,
    ERR_FL_INI_P1 = 256,
    ERR_FL_INI_P2 = 512,
    ERR_FL_INI_P3 = 1024,
    ERR_FL_INI_P4 = 2048,
    ERR_LIFE = 4096,
    ERR_FILTER = 8192,
    ERR_CAL = 16384,
    ERR_ZERO_SEN = 32768,
    ERR_ZERO_AUX = 65536,
    ERR_VER_FW = 131072,
    ERR_VALIM = 262144,
    ERR_PNT_MAX = 524288,
    ERR_SENS_UNKNOWN = 1048576,
    ERR_ADC_LIM_INF = 2097152,
    ERR_ADC_LIM_SUP = 4194304,
    ERR_CAL_ZERO_MISSING = 8388608,
    ERR_bit24 = 16777216,
    ERR_bit25 = 33554432,
    ERR_bit26 = 67108864,
    ERR_bit27 = 134217728,
    ERR_bit28 = 268435456,
    ERR_bit29 = 536870912,
    ERR_bit30 = 1073741824,
    ERR_bit31 = 2147483648
}

public enum e_BumpResult : byte
{
    /// <summary>
    /// 0 is the default value, so an unset e_BumpResult reads as Unknown.
    /// </summary>
    Unknown = 0,
    Ongoing = 1,
    Success = 2,
    Fail = 3
}

public enum e_CALIB_CMD : ushort
{
    /// <summary>
    /// The ushort base keeps CALPROG.calibCmd at one register within its 54 bytes.
    /// </summary>
    CMD_NONE         = 0,
    CMD_CALDATA      = 1, // ATT! Factory ONLY command to perform a tube  factory  calibration,  that  is,  clearing analog outputs, span transformation
                          // factor resetting and performing a 2 point calibration.
    CMD_CALDATAONSITE = 2, // ATT! commands to calculate the span transformation factor and manage the last point data.
    CMD_AUTOZERO     = 3,
    CMD_OFF          = 4,
    CMD_DELETE_CAL   = 5, // ATT! Factory ONLY command to clear analog outputs, delete the span transformation factor and the last point
    CMD_DELETE_CALONSITE = 6, // ATT! commands to calculate the span transformation factor and manage the last point data.
    CMD_STOP_AUTOZERO= 7,
    CMD_BOOTLOADER   = 90,
    CMD_REBOOT       = 91,
    CMD_CAL_ZERO     = 99,
    //  Calibrations forced commands with specific cncGas1, cncGas2
    DEF_5SFF         = 218,
    DEF_4OXLL        = 219,
    DEF_5SC          = 220,
    DEF_5NF          = 221,
    DEF_5ND          = 222, // NO2 + / - 1000
    DEF_A5F          = 223,
    DEF_A5FP         = 224
}

public enum e_ANALOG_OUTPUT_CALIB : byte
{
    ZERO_mA = 1,
    SPAN_mA = 2,
    ZERO_V = 4,
    SPAN_V = 8
}
