/*
 * Writes measurement data to comma-separated text files. The first two exports turn each row of a
 * DataTable from SQLiteHelper into one line, and ExportTrendToCSV writes settings lines followed
 * by one line per record of a TrendCurvePointer. Each export writes a header line looked up by key
 * through Program.RM.GetString and flushes after every line, so rows already written stay in the
 * file if a later row throws.
 */
using System;
using System.Text;
using System.IO;
using System.Windows.Forms;
using Seltenor.DB;
using System.Data;
using System.Data.SQLite;
using System.Globalization;

namespace Seltenor.Helper
{
    class CSVHelper
    {
       
        /// <summary>
        /// 导出实时测量数据
        /// </summary>
        /// <param name="exportFilePath"></param>
        public static void ExportRealTimeToCSV(string exportFilePath)
        {
            // Opened in append mode, so exporting again to the same path adds a second header line
            // and the new rows after the old content; the other two exports overwrite.
            using (StreamWriter sw = new StreamWriter(exportFilePath, true, Encoding.UTF8))
            {
                DataTable table = SQLiteHelper.ReturnRealStoreDataForExport();
                sw.WriteLine(Program.RM.GetString("g186"));//测量数值,单位
                sw.Flush();

                foreach (DataRow row in table.Rows)
                {
                    // Each line is the timestamp with milliseconds, the display text with the unit
                    // text removed, and the unit, e.g. Display "25.3C" with unit "C" gives
                    // "...,25.3,C".
                    string lineString = Convert.ToDateTime(row["ReadDate"]).ToString("yyyy-MM-dd HH:mm:ss.fff") + "," + row["Display"].ToString().Replace(row["TemperatureUnit"].ToString(), "") + "," + row["TemperatureUnit"].ToString();
                    sw.WriteLine(lineString);
                    sw.Flush();
                }

                sw.Close();
            }
        }

        /// <summary>
        /// 导出实时记录上次的温度到文件
        /// </summary>
        /// <param name="exportFilePath"></param>
        public static void ExportBasicToCSV(string exportFilePath)
        {

            using (StreamWriter sw = new StreamWriter(exportFilePath, false, Encoding.UTF8))
            {
                DataTable table = SQLiteHelper.ReturnBasics();
                sw.WriteLine(Program.RM.GetString("g187"));
                sw.Flush();

                foreach (DataRow row in table.Rows)
                {
                    // Temperature uses the invariant culture so its decimal separator is always
                    // '.', which keeps it from clashing with the comma separator; the other
                    // columns use each value's own ToString.
                    string lineString = Convert.ToDateTime(row["ReadTime"]).ToString("yyyy-MM-dd HH:mm:ss") + "," + Convert.ToDecimal(row["Temperature"]).ToString(CultureInfo.InvariantCulture) + "," +
                        row["TemperatureUnit"].ToString() + "," +
                        row["DispEmissivity"].ToString() + "," +
                        row["DispTransmittance"].ToString() + "," +
                        row["TransmittanceEnab"].ToString() + "," +
                        row["DispBackComp"].ToString() + "," +
                        row["BackCompEnab"].ToString();
                    sw.WriteLine(lineString);
                    sw.Flush();
                   
                }
                sw.Close();
            }
        }

        public static void ExportTrendToCSV(string exportFilePath, TrendCurvePointer tcp)
        {



            using (StreamWriter sw = new StreamWriter(exportFilePath, false, Encoding.UTF8))
            {
                sw.WriteLine(Program.RM.GetString("g188") + tcp.CreationDate.ToString("yyyy-MM-dd HH:mm:ss"));
                // The pointer holds emissivity in thousandths and transmittance in tenths of a
                // percent: emissivity 950 prints as 0.95 and transmittance 125 as 12.5%.
                sw.WriteLine(Program.RM.GetString("g172") + (tcp.CurveEmissivity / 1000.0).ToString("0.00", CultureInfo.InvariantCulture));
                sw.WriteLine(Program.RM.GetString("g173") + (tcp.CurveTransmittanceCompensationParameters / 10.0).ToString() + "%");
                sw.WriteLine(Program.RM.GetString("g189") + tcp.CurveTransmittanceCompensationEnable);
                sw.WriteLine(Program.RM.GetString("g176") + tcp.CurveBackgroundCompensationParameters);
                sw.WriteLine(Program.RM.GetString("g190") + tcp.CurveBackgroundCompensationEnabled);
                // TimeSpan is read as milliseconds: 1500 prints as 1.5s and 2000 as 2s, since the
                // 0.## format drops trailing zeros.
                sw.WriteLine(Program.RM.GetString("g169") + (Convert.ToDouble(tcp.TimeSpan) / 1000.0).ToString("0.##", CultureInfo.InvariantCulture) + "s");
                sw.Flush();
                sw.WriteLine(Program.RM.GetString("g191"));
                string line;
                foreach (TrendCurveRecord record in tcp.TrendCurveRecords)
                {
                    // PointNum + 1 is evaluated before any string is joined, so a numeric point
                    // number is written one higher (0 becomes 1).
                    line = record.PointNum + 1 + "," + record.Temperature.ToString(CultureInfo.InvariantCulture) + "," + record.TemperatureUnit;
                    sw.WriteLine(line);
                    sw.Flush();
                }
                sw.Close();
            }
        }
    }//CSVHelper

    public class StringUtil
    {
        /// <summary>
        /// Null gives an empty string; otherwise each of the five characters becomes _x, its
        /// four-digit hex code and _, e.g. "50% a/b" becomes "50_x0025__x0020_a_x002F_b". No
        /// replacement yields a character a later Replace looks for, so the step order doesn't
        /// change the result.
        /// </summary>
        public static string ReplaceSpecialChars(string input)
        {
            if (input == null)
                return "";
            input = input.Replace(" ", "_x0020_");
            input = input.Replace("%", "_x0025_");
            input = input.Replace("#", "_x0023_");
            input = input.Replace("&", "_x0026_");
            input = input.Replace("/", "_x002F_");
            return input;
        }
    }
}
