/*
 * Provides static conversion helpers for device readings and settings, plus a line-based log
 * writer. KCommon parses temperature, emissivity and transmittance text into numbers, converts
 * between Celsius and Fahrenheit with one-decimal rounding, splits byte arrays into numbered
 * Base64 chunks closed by a Checksum, and pads text to a fixed byte length that
 * ClearStringWhichConvertedFromByteArray strips back off. LogHelper owns one StreamWriter: Create
 * opens it, each Write method appends a timestamped tagged line, and Close shuts it, so Create
 * must come first and nothing may be written after Close.
 */
using System;
using System.Linq;
using System.Text;
using System.IO;
using System.Windows.Forms;
using Seltenor.DB;
using System.Xml.Serialization;
using System.Net.NetworkInformation;
using System.Globalization;

namespace Seltenor.Helper
{
    public static class KCommon
    {
        public static bool Connected = false;
        public static int WaitTimeA = 2000;
        public static int WaitTimeB = 200;
        public static int WaitTimeC = 100;
        public static int WaitTimeD = 40;

        /// <summary>
        /// Only a trailing C or F is recognised; other text, including a bare number, returns the
        /// fallback -39 in C without parsing. Replace removes every C or F, not just the last, and
        /// parsing uses the invariant culture, so "25.3C" gives 25.3 C and "77F" gives 77 F; a
        /// non-numeric remainder throws FormatException.
        /// </summary>
        public static TemperatureRecord GetReadingFromString(string reading)
        {
            TemperatureRecord result = new TemperatureRecord();
            result.Temperature = -39;
            result.TemperatureType = UnitType.C;

            string val = reading.Trim();
            if (val.EndsWith("C"))
            {
                val = val.Replace("C", "");
                result.Temperature = Convert.ToDouble(val, CultureInfo.InvariantCulture);

            }
            else if (val.EndsWith("F"))
            {
                val = val.Replace("F", "");
                result.Temperature = Convert.ToDouble(val, CultureInfo.InvariantCulture);
                result.TemperatureType = UnitType.F;
            }


            return result;
        }


        /// <summary>
        /// 转化为程序首选显示温度值类型
        /// </summary>
        /// <param name="value">待转化温度值</param>
        public static TemperatureRecord ConvertToDisplayUnit(TemperatureRecord value)
        {

            // A value already in Program.DisplayUnit comes back unchanged; otherwise F goes to C
            // and every other type goes to F, both rounded to one decimal, so 100 F becomes 37.8
            // C.
            if (value.TemperatureType == Program.DisplayUnit)
            {
                return value;
            }
            else
            {
                if (value.TemperatureType == UnitType.F)
                {
                    value.Temperature = KCommon.F2C(value.Temperature);
                    value.TemperatureType = UnitType.C;
                    return value;
                }
                else
                {
                    value.Temperature = KCommon.C2F(value.Temperature);
                    value.TemperatureType = UnitType.F;
                    return value;
                }
            }
        }

        public static string CreateGUID()
        {
            // The N format gives 32 hex digits with no hyphens.
            return Guid.NewGuid().ToString(("N"));
        }

        public static UnitType GetUnitTypeFromString(string value)
        {
            // Any string containing C or c anywhere counts as Celsius; everything else, including
            // an empty string, counts as Fahrenheit.
            if (value.Trim().ToUpper().Contains("C"))
                return UnitType.C;
            else
                return UnitType.F;

        }

        /// <summary>
        /// 华氏度转化为摄氏度
        /// </summary>
        /// <param name="valueinF"></param>
        public static double F2C(double valueinF)
        {
            // Rounds to one decimal, e.g. 100 F gives 37.777... and then 37.8.
            return Math.Round((valueinF - 32) * 5.0 / 9.0, 1);
        }

        /// <summary>
        /// 摄氏度转换为华氏度
        /// </summary>
        /// <param name="valueinC"></param>
        public static double C2F(double valueinC)
        {
            // Rounds to one decimal, e.g. 37.8 C gives 100.04 and then 100.0.
            return Math.Round(valueinC * 9.0 / 5.0 + 32, 1);
        }

        /// <summary>
        /// 将字符串转化为仪器设置的透射率补偿参数
        /// </summary>
        /// <param name="trancompstring"></param>
        public static int ConvertStringToTranComp(string trancompstring)
        {
            // Produces tenths of a percent: "12.5%" gives 125, the unit ExportTrendToCSV divides
            // by 10. Parsing uses the current culture, and Convert.ToInt32 rounds halves to the
            // even neighbour.
            trancompstring = trancompstring.Replace("%", "").Trim();

            double result = Convert.ToDouble(trancompstring);

            return Convert.ToInt32(result * 10.0);

        }

        public static double ConvertStringToTemperatureValue(string temperatureString)
        {
            string result = temperatureString.Replace("C", "");

            result = result.Replace("F", "").Trim();

            // Strips every C and F before parsing with the invariant culture, so "-12.5 F" gives
            // -12.5.
            return Convert.ToDouble(result, CultureInfo.InvariantCulture);
        }

        public static int ConvertStringToEmissivity(string emissivityString)
        {
            string result = emissivityString.Trim();
            // Emissivity becomes thousandths, e.g. "0.95" gives 950; unlike the temperature
            // parsers this uses the current culture.
            return Convert.ToInt32(Convert.ToDouble(result) * 1000.0);
        }

        public static string Checksum(byte[] value, int index)
        {
            // Starting the sum at index makes identical bytes checksum differently in each chunk
            // position. For a non-negative sum, ~sum is negative and prints as eight hex digits,
            // of which only the last two are kept: bytes {1, 2} at index 0 sum to 3, ~3 is
            // FFFFFFFC, and the result is "FC".
            int sum = index;
            for (int i = 0; i < value.Length; i++)
            {
                sum += value[i];
            }
            sum = ~sum;
            string hex = sum.ToString("x2").ToUpper();
            return hex.Substring(hex.Length - 2, 2);
        }

        /// <summary>
        /// 生成Base64格式的字符串数组
        /// </summary>
        /// <param name="bytesData"></param>
        public static string[] GenerateFlukeBase64StringArray(byte[] bytesData)
        {
            // Splits the data into 0x30-byte (48-byte) chunks, the last holding any remainder;
            // each string is the chunk index in upper-case hex, the chunk's Base64, and Checksum
            // seeded with that index. 100 bytes give seqlength 3: chunks 0 and 1 of 48 bytes and
            // chunk 2 of 4 bytes from offset 96, while 96 bytes give two full chunks because
            // lastlocalsize stays 48.
            int lastlocalsize = 0x30;
            int seqlength = bytesData.Length / lastlocalsize;
            if (bytesData.Length % lastlocalsize > 0)
            {
                ++seqlength;
                lastlocalsize = bytesData.Length % lastlocalsize;
            }
            string[] strBase64 = new string[seqlength];
            int i = 0;
            byte[] tempBytes;
            // Stops one short so the final, possibly shorter, chunk is built afterwards with its
            // own size; i then equals seqlength - 1.
            for (; i < seqlength - 1; ++i)
            {
                tempBytes = new byte[0x30];
                Array.Copy(bytesData, i * 0x30, tempBytes, 0, 0x30);
                strBase64[i] = i.ToString("x2").ToUpper() + Convert.ToBase64String(tempBytes) + KCommon.Checksum(tempBytes, i);
            }
            byte[] tempBytesLast = new byte[lastlocalsize];
            Array.Copy(bytesData, (seqlength - 1) * 0x30, tempBytesLast, 0, lastlocalsize);
            strBase64[i] = i.ToString("x2").ToUpper() + Convert.ToBase64String(tempBytesLast) + Checksum(tempBytesLast, seqlength - 1);
            return strBase64;

        }

        /// <summary>
        /// 将字符串转成Byte数组
        /// </summary>
        /// <param name="value"></param>
        /// <param name="btyesLength"></param>
        public static byte[] ConvertStringToBytes(string value, int btyesLength)
        {
            byte[] byteValue = new byte[btyesLength];
            // Zero-filling first means unused trailing positions act as padding that
            // ClearStringWhichConvertedFromByteArray later cuts off.
            for (int i = 0; i < byteValue.Length; i++)
            {
                byteValue[i] = Convert.ToByte('\0');
            }

            char[] charValute = value.Trim().ToCharArray();
            // The trimmed text must not be longer than btyesLength, and each character must be
            // below 256, since Convert.ToByte(char) throws OverflowException otherwise.
            for (int i = 0; i < charValute.Length; i++)
            {
                byteValue[i] = Convert.ToByte(charValute[i]);
            }

            return byteValue;

        }

        public static string ClearStringWhichConvertedFromByteArray(string source)
        {
            // Keeps only the text before the first '\0', so "AB\0\0" gives "AB"; a string with no
            // '\0' is returned whole.
            return source.Split('\0')[0];
        }
    }
    public class LogHelper
    {
        public string GetLogPath()
        {
            return logPath;
        }
        private string logPath;
        private StreamWriter sw;
        private bool enableLog = true;
        public bool LogEnable
        {
            get { return enableLog; }
            set { enableLog = value; }
        }

        public LogHelper()
        {
            // Only the path is set here; no writer exists until Create, so GetLogPath works early
            // but a Write before Create has nothing to write to.
            logPath = Path.Combine(Program.AppDataPath, "Grampuslog.txt");

        }

        public void Create()
        {
            logPath = Path.Combine(Program.AppDataPath, "Grampuslog.txt");
            // Appends across runs in UTF-16 (Encoding.Unicode).
            sw = new StreamWriter(logPath, true, Encoding.Unicode);
            Write("===========================Start Appliaton Run====================================");
        }

        public void Write(string text)
        {
            // Each entry is a timestamp to the second, an optional tag and the trimmed text,
            // flushed at once so the file is current if the process stops; with LogEnable false
            // the call does nothing.
            if (enableLog)
            {
                string time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                sw.WriteLine("[" + time + "]:" + text.Trim());
                sw.Flush();
            }
        }

        public void WriteOperation(string text)
        {
            if (enableLog)
            {
                string time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                sw.WriteLine("[" + time + "]:Operation->" + text.Trim());
                sw.Flush();
            }
        }

        public void WriteDataReceived(string text)
        {
            if (enableLog)
            {
                string time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                sw.WriteLine("[" + time + "]:DataReceived->" + text.Trim());
                sw.Flush();
            }
        }

        public void WriteWarning(string text)
        {
            if (enableLog)
            {
                string time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                sw.WriteLine("[" + time + "]:Warning->" + text.Trim());
                sw.Flush();
            }
        }

        public void WriteException(string text)
        {
            if (enableLog)
            {
                string time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                sw.WriteLine("[" + time + "]:Exception->" + text.Trim());
                sw.Flush();
            }
        }
        public void Close()
        {

            // The end marker goes through Write, so it is skipped when logging is disabled; after
            // the writer closes, any further write with logging enabled fails.
            Write("==========================End Application================================");
            sw.Close();
            sw.Dispose();
        }

        internal void WriteInfo(string text)
        {
            if (enableLog)
            {
                string time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                sw.WriteLine("[" + time + "]:Info->" + text.Trim());
                sw.Flush();
            }
        }
    }
}
