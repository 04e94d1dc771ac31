using System;
using System.IO;
using Seltenor.DB;
using Seltenor.Helper;
using Xunit;

namespace Seltenor.Tests
{
    /// <summary>
    /// The three CSV exports, with the header texts of the English string table.
    /// </summary>
    [Collection("Program")]
    public class CsvTests
    {
        private static string[] Export(Action<string> export, string existing)
        {
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".csv");
            try
            {
                if (existing != null)
                {
                    File.WriteAllText(file, existing);
                }
                export(file);
                return File.ReadAllLines(file);
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void LiveReadingsAreAppendedAfterTheHeaderBlock()
        {
            SQLiteHelper.RemoveEverytingFromReal();
            DateTime time = new DateTime(2026, 1, 2, 3, 4, 5, 678);
            SQLiteHelper.AddRealRecord(new CurrentRecord { CreationDate = time, Temperature = 1234.5, TemperatureStatus = "cT0", TemperatureUnit = UnitType.C, DisplayTemperature = "1234.5C" }, "", false);
            SQLiteHelper.AddRealRecord(new CurrentRecord { CreationDate = time.AddSeconds(1), Temperature = 400, TemperatureStatus = "cT1", TemperatureUnit = UnitType.C, DisplayTemperature = "----.-C" }, "", false);

            string[] lines = Export(CSVHelper.ExportRealTimeToCSV, "Date,2026-01-02 03:04:05\r\n\r\n");
            SQLiteHelper.RemoveEverytingFromReal();

            Assert.Equal(new[] { "Date,2026-01-02 03:04:05", "", "Time,Temperature,Unit", "2026-01-02 03:04:05.678,1234.5,C", "2026-01-02 03:04:06.678,----.-,C" }, lines);
        }

        [Fact]
        public void BasicRecordsAreExportedOneLineEach()
        {
            SQLiteHelper.DeleteAllBasicData();
            SQLiteHelper.AddBasic(DatabaseTests.Basic(new DateTime(2026, 1, 2, 3, 4, 5), 1234.5));

            string[] lines = Export(CSVHelper.ExportBasicToCSV, "old content");
            SQLiteHelper.DeleteAllBasicData();

            Assert.Equal(new[] { Program.RM.GetString("g187"), "2026-01-02 03:04:05,1234.5,C,0.95,100%,True,1000.0C,False" }, lines);
        }

        [Fact]
        public void TrendCurveIsExportedWithItsSettingsAndPoints()
        {
            string[] lines = Export(file => CSVHelper.ExportTrendToCSV(file, DatabaseTests.Trend(800.5, 810)), null);

            Assert.Equal(new[]
            {
                "Creation Date,2026-01-02 03:04:05",
                "Emissivity,0.95",
                "Transmittance Compensation,85.5%",
                "Transmittance Compensation Enabled,True",
                "Background Compensation,100",
                "Background Compensation Enabled,False",
                "Time Span,1.5s",
                "Point,Temperature,Unit",
                "1,800.5,C",
                "2,810,C",
            }, lines);
        }
    }
}
