/*
 * Writes records through SQLiteHelper and reads them back: device profiles, live readings with
 * their recordings, basic records, trend curves, and model lookups. Each test either makes its own
 * keys (a Unique Level1 or serial, or new GUIDs) or clears its table first, so assertions on
 * counts and order see only its own rows. Values are stored in Celsius and converted into
 * Program.DisplayUnit as they are read. Tests that switch to Fahrenheit restore Celsius in finally
 * so that later reads return stored values.
 */
using System;
using System.Data;
using System.Linq;
using Seltenor.DB;
using Seltenor.Helper;
using Xunit;

namespace Seltenor.Tests
{
    /// <summary>
    /// Round trips through SQLiteHelper on grampus.db, which the helper creates beside the test
    /// assembly from the schema shipped with the program. Tests that share grampus.db or
    /// Program's static state run in the "Program" collection, one at a time.
    /// </summary>
    [Collection("Program")]
    public class DatabaseTests
    {
        /// <summary>
        /// Returns "T" followed by the GUID's 32 hex digits without dashes, a name that no earlier
        /// run has used.
        /// </summary>
        private static string Unique()
        {
            return "T" + Guid.NewGuid().ToString("N");
        }

        private static double[] Column(DataTable table, string name)
        {
            return table.Rows.Cast<DataRow>().Select(r => Convert.ToDouble(r[name])).ToArray();
        }

        private static Profile DeviceProfile(string level1, DateTime taken)
        {
            // Builds a downloaded profile with fixed Level2 "B02" and two test points. Each point
            // carries one 800.5 C reading taken at the given time, so only Level1 and the time
            // vary between calls.
            Profile profile = new Profile { ProfileGUID = KCommon.CreateGUID(), Level1 = level1, Level2 = "B02", TestPoint = 2, UnitType = UnitType.C };
            for (int i = 1; i <= 2; i++)
            {
                // Raw fields are scaled integers stored beside their display text: emissivity 950
                // shows as "0.95" and transmittance 1000 as "100%".
                ProfileTestPoint point = new ProfileTestPoint { TestPointID = i, Emissivity = 950, DisplayEmissivity = "0.95", TransmittanceCompensationParameters = 1000, DisplayTransmittanceCompensation = "100%", BackgroundCompensationParameters = 25, DisplayBackgroundCompensation = "25.0C", HighAlarmTemperature = 1200, DisplayHighAlarm = "1200.0C", LowAlarmTemperature = 500, DisplayLowAlarm = "500.0C" };
                ProfileTestPointValue value = new ProfileTestPointValue { TestPointID = i, Temperature = 800.5, DisplayTemperature = "800.5C", TemperatureUnit = UnitType.C };
                value.ImportDate = taken;
                point.ProfilePointValue.Add(value);
                profile.ProfilePoints.Add(point);
            }
            return profile;
        }

        [Fact]
        public void DownloadedProfileIsStoredOnceAndReadInTheDisplayUnit()
        {
            // A fixed time lets the stored TakeTime text be compared exactly in the form
            // "yyyy-MM-dd HH:mm:ss".
            DateTime taken = new DateTime(2026, 1, 2, 3, 4, 5);
            Profile downloaded = DeviceProfile(Unique(), taken);
            SQLiteHelper.ImportProfileToDB(downloaded);
            string guid = downloaded.ProfileGUID;

            DataTable values = SQLiteHelper.GetTestPointValues(guid, 1);
            Assert.Equal("2026-01-02 03:04:05", values.Rows[0]["TakeTime"]);
            Assert.Equal("800.5C", values.Rows[0]["DispTemperature"]);

            // The same readings again add nothing; a new reading of point 1 is added to the stored profile.
            SQLiteHelper.ImportProfileToDB(DeviceProfile(downloaded.Level1, taken));
            // Removing index 1 leaves only point 1. The later import therefore adds a second
            // reading to point 1 only, leaving point 1 with 2 values and point 2 with 1.
            Profile later = DeviceProfile(downloaded.Level1, taken.AddHours(1));
            later.ProfilePoints.RemoveAt(1);
            SQLiteHelper.ImportProfileToDB(later);
            Assert.Equal(2, SQLiteHelper.GetTestPointValues(guid, 1).Rows.Count);
            Assert.Single(SQLiteHelper.GetTestPointValues(guid, 2).Rows);
            // The later imports carry new ProfileGUIDs, yet their readings land under the first
            // profile's guid, and the Level1 still lists a single Level2.
            Assert.Single(SQLiteHelper.ReturnUniqueProfileLevel2Names(downloaded.Level1).Rows);

            Program.DisplayUnit = UnitType.F;
            try
            {
                DataTable inF = SQLiteHelper.GetTestPointValues(guid, 2);
                // 800.5 × 9/5 + 32 = 1440.9 + 32 = 1472.9. The 1200 alarm becomes 2160 + 32 =
                // 2192, and its display text has no decimal.
                Assert.Equal(1472.9, Convert.ToDouble(inF.Rows[0]["Temperature"]));
                Assert.Equal("1472.9F", inF.Rows[0]["DispTemperature"]);
                Profile profile = SQLiteHelper.ReturnProfile(guid);
                Assert.Equal(UnitType.F, profile.UnitType);
                Assert.Equal(2192, profile.ProfilePoints[0].HighAlarmTemperature);
                Assert.Equal("2192F", profile.ProfilePoints[0].DisplayHighAlarm);
                Assert.Equal(1472.9, profile.ProfilePoints[1].ProfilePointValue[0].Temperature);
            }
            finally
            {
                Program.DisplayUnit = UnitType.C;
            }
            // The Level1 is unique to this run, so deleting by guid leaves nothing behind.
            SQLiteHelper.DeleteProfile(guid);
        }

        private static CurrentRecord Reading(DateTime time, double temperature)
        {
            // Builds a Celsius reading with one-decimal display text; for example, 1000.5 gives
            // "1000.5C".
            return new CurrentRecord { CreationDate = time, Temperature = temperature, TemperatureStatus = "cT0", TemperatureUnit = UnitType.C, DisplayTemperature = temperature.ToString("0.0") + "C" };
        }

        [Fact]
        public void LiveReadingsAndARecordingAreStoredNamedReplayedAndDeleted()
        {
            // Empties the live tables first, because the export assertion below expects exactly
            // this test's three rows.
            SQLiteHelper.RemoveEverythingFromReal();
            string id = KCommon.CreateGUID();
            SQLiteHelper.AddRealTitle(id);
            DateTime start = DateTime.Now;
            // The last argument decides whether a reading joins the recording. The first reading
            // (false) appears in the full export but not in ReturnRealRecord(id).
            SQLiteHelper.AddRealRecord(Reading(start, 1000.5), id, false);
            SQLiteHelper.AddRealRecord(Reading(start.AddSeconds(1), 1001.5), id, true);
            SQLiteHelper.AddRealRecord(Reading(start.AddSeconds(2), 1002.5), id, true);

            Assert.Equal(new[] { 1000.5, 1001.5, 1002.5 }, Column(SQLiteHelper.ReturnRealStoreDataForExport(), "Temperature"));
            Assert.Equal(new[] { 1001.5, 1002.5 }, Column(SQLiteHelper.ReturnRealRecord(id), "Temperature"));
            // Passing 1 and 2 returns only the recording's second reading, 1002.5.
            Assert.Equal(new[] { 1002.5 }, Column(SQLiteHelper.ReturnRealRecord(id, 1, 2), "Temperature"));

            DataTable title = SQLiteHelper.GetRecordTitleInfo(id);
            // A new title receives a generated name starting "Temp Name " and a stored TimeSpan of
            // 1.0.
            Assert.StartsWith("Temp Name ", title.Rows[0]["GraphName"].ToString());
            Assert.Equal(1.0, Convert.ToDouble(title.Rows[0]["TimeSpan"]));
            SQLiteHelper.UpdateRealTitleName("Furnace 3", id);
            Assert.Equal("Furnace 3", SQLiteHelper.GetRecordTitleInfo(id).Rows[0]["GraphName"]);

            // Recordings are listed by their DatePick text. This recording's day must appear among
            // the days, and its ID must appear in that day's list.
            string day = title.Rows[0]["DatePick"].ToString();
            Assert.Contains(day, SQLiteHelper.GetRecordTitlesDatePick().Rows.Cast<DataRow>().Select(r => r["DatePick"].ToString()));
            Assert.Contains(id, SQLiteHelper.GetRecordGraphNameBasedOnDatePick(day).Rows.Cast<DataRow>().Select(r => r["ID"].ToString()));

            Program.DisplayUnit = UnitType.F;
            try
            {
                DataTable inF = SQLiteHelper.ReturnRealRecord(id);
                // 1001.5 × 9/5 + 32 = 1834.7 and 1002.5 × 9/5 + 32 = 1836.5. The unit column also
                // reads "F".
                Assert.Equal(new[] { 1834.7, 1836.5 }, Column(inF, "Temperature"));
                Assert.Equal("F", inF.Rows[0]["TemperatureUnit"]);
            }
            finally
            {
                Program.DisplayUnit = UnitType.C;
            }

            // Deleting the recording removes both its title and its readings, while the final
            // RemoveEverythingFromReal clears the remaining unrecorded row.
            SQLiteHelper.DeleteReplayStoreData(id);
            Assert.Empty(SQLiteHelper.GetRecordTitleInfo(id).Rows);
            Assert.Empty(SQLiteHelper.ReturnRealRecord(id).Rows);
            SQLiteHelper.RemoveEverythingFromReal();
            Assert.Empty(SQLiteHelper.ReturnRealStoreDataForExport().Rows);
        }

        internal static BasicRecord Basic(DateTime time, double temperature)
        {
            // Raw emissivity 950 and transmittance 1000 with transmittance enabled; these come
            // back below as "0.95", "100%" and "True".
            BasicRecord record = new BasicRecord { Temperature = temperature, DisplayTemperature = temperature.ToString("0.0") + "C", TemperatureUnit = UnitType.C, Emissivity = 950, TransmittanceCompensationParameters = 1000, TransmittanceCompensationEnable = true, BackgroundCompensationParameters = 1000, DisplayBackgroundCompensation = "1000.0C", BackgroundCompensationUnit = UnitType.C, BackgroundCompensationEnabled = false };
            record.CreationDate = time;
            return record;
        }

        [Fact]
        public void BasicRecordsAreStoredListedAndDeletedOneByOne()
        {
            // Clears the table so the two records added next make up all of it, in insertion
            // order.
            SQLiteHelper.DeleteAllBasicData();
            SQLiteHelper.AddBasic(Basic(new DateTime(2026, 1, 2, 3, 4, 5), 1234.5));
            SQLiteHelper.AddBasic(Basic(new DateTime(2026, 1, 2, 3, 5, 0), 1300));

            DataTable basics = SQLiteHelper.ReturnBasics();
            Assert.Equal(new[] { 1234.5, 1300 }, Column(basics, "Temperature"));
            DataRow first = basics.Rows[0];
            Assert.Equal("2026-01-02 03:04:05", first["ReadTime"]);
            Assert.Equal("0.95", first["DispEmissivity"]);
            Assert.Equal("100%", first["DispTransmittance"]);
            // The boolean flag is read back as the text "True".
            Assert.Equal("True", first["TransmittanceEnab"]);
            Assert.Equal("1234.5C", first["DispTemperature"]);

            // Deletes by the row's ID, which leaves only the 1300 record.
            SQLiteHelper.DeleteOneBasic(Convert.ToInt32(first["ID"]));
            Assert.Equal(new[] { 1300.0 }, Column(SQLiteHelper.ReturnBasics(), "Temperature"));
            SQLiteHelper.DeleteAllBasicData();
            Assert.Empty(SQLiteHelper.ReturnBasics().Rows);
        }

        internal static TrendCurvePointer Trend(params double[] temperatures)
        {
            // Uses a fixed creation time and fixed compensation settings. Points are numbered from
            // 0 in the order given, each with one-decimal Celsius text.
            TrendCurvePointer trend = new TrendCurvePointer { TrendGuid = KCommon.CreateGUID(), TimeSpan = 1500, CurveEmissivity = 950, CurveTransmittanceCompensationParameters = 855, CurveTransmittanceCompensationEnable = true, CurveBackgroundCompensationParameters = 100, CurveBackgroundCompensationEnabled = false };
            trend.CreationDate = new DateTime(2026, 1, 2, 3, 4, 5);
            for (int i = 0; i < temperatures.Length; i++)
            {
                trend.TrendCurveRecords.Add(new TrendCurveRecord { PointNum = i, Temperature = temperatures[i], DisplayTemperature = temperatures[i].ToString("0.0") + "C", TemperatureUnit = UnitType.C });
            }
            return trend;
        }

        [Fact]
        public void TrendCurveIsStoredWithItsPointsAndDeleted()
        {
            // Clears all trends so that ReturnAllTrendsInDB holds exactly this one.
            SQLiteHelper.DeleteAllTrendDataBeforeDownload();
            TrendCurvePointer trend = Trend(800.5, 810, 820);
            SQLiteHelper.AddTrend(trend);

            TrendCurvePointer stored = Assert.Single(SQLiteHelper.ReturnAllTrendsInDB());
            Assert.Equal(trend.TrendGuid, stored.TrendGuid);
            Assert.Equal(trend.CreationDate, stored.CreationDate);
            Assert.Equal(1500, stored.TimeSpan);
            Assert.Equal(855, stored.CurveTransmittanceCompensationParameters);
            Assert.True(stored.CurveTransmittanceCompensationEnable);
            Assert.Equal(new[] { 800.5, 810, 820 }, stored.TrendCurveRecords.Select(r => r.Temperature));
            Assert.Equal(new[] { 0, 1, 2 }, stored.TrendCurveRecords.Select(r => r.PointNum));

            Program.DisplayUnit = UnitType.F;
            try
            {
                TrendCurvePointer inF = SQLiteHelper.ReturnTrend(trend.TrendGuid);
                // 810 becomes 1458 + 32 = 1490 and 820 becomes 1476 + 32 = 1508. Background
                // compensation 100 becomes 180 + 32 = 212.
                Assert.Equal(new[] { 1472.9, 1490, 1508 }, inF.TrendCurveRecords.Select(r => r.Temperature));
                Assert.Equal("1472.9F", inF.TrendCurveRecords[0].DisplayTemperature);
                Assert.Equal(212, inF.CurveBackgroundCompensationParameters);
            }
            finally
            {
                Program.DisplayUnit = UnitType.C;
            }

            SQLiteHelper.DeleteTrend(trend.TrendGuid);
            Assert.Empty(SQLiteHelper.ReturnAllTrendsInDB());
            // ReturnTrend gives null for an unknown GUID.
            Assert.Null(SQLiteHelper.ReturnTrend(trend.TrendGuid));
        }

        [Fact]
        public void ConnectedModelIsLookedUpByItsReplyAndTheConnectionIsRecorded()
        {
            // Looks up the model by the device's reply. Both unit ranges are stored: 691 C =
            // 1243.8 + 32 = 1275.8 F, and 3000 C = 5400 + 32 = 5432 F.
            ModelInfo model = SQLiteHelper.GetModelInfo("Cu2M");
            Assert.Equal(2, model.ModelID);
            Assert.Equal(691, model.LowestTempC);
            Assert.Equal(3000, model.HighestTempC);
            Assert.Equal(1275.8, model.LowestTempF);
            Assert.Equal(5432, model.HighestTempF);
            Assert.Equal(400, SQLiteHelper.GetModelInfo("Cu1M").LowestTempC);

            // A reply matching no model gives the catch-all model 5, whose name is stored as
            // "Unknow", with a low limit of 32 F.
            ModelInfo unknown = SQLiteHelper.GetModelInfo("CuXYZ");
            Assert.Equal(5, unknown.ModelID);
            Assert.Equal("Unknow", unknown.ModelName);
            Assert.Equal(32, unknown.LowestTempF);

            string serial = Unique();
            SQLiteHelper.AddConnectionHistory(model, serial);
            // Raw SQL with a ? parameter; the integer comes back through Convert.ToInt64. The
            // serial is unique, so only this row matches.
            Assert.Equal(2L, Convert.ToInt64(SQLiteHelper.ExecuteScalar("select ModelID from ConnectHis where SN=?", serial)));
        }
    }
}
