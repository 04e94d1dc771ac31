/*
 * Holds the plain data types the program passes around: profiles, their test points and readings,
 * trend curves, basic and current records, device model ranges and serial port entries. A Profile
 * owns a list of ProfileTestPoint, and each test point owns a list of ProfileTestPointValue
 * readings. ReturnProfilePointsTable flattens this tree into a DataTable, taking the first reading
 * of each point. Several record types store their timestamp as two strings, a dotted date and a
 * colon-separated time. Each of them exposes a DateTime property that writes both strings and
 * parses them back.
 */
using System;
using System.Collections.Generic;

namespace Seltenor.DB
{
    public class Profile
    {
        public int ID { get; set; }
        public string ProfileGUID { get; set; }
        public string Level1 { get; set; }
        public string Level2 { get; set; }
        public int TestPoint { get; set; }
        public UnitType UnitType { get; set; }
        public System.DateTime CreationDate { get; set; }
        public System.DateTime LastModifyDate { get; set; }
        public List<ProfileTestPoint> ProfilePoints { get; set; }

        /// <summary>
        /// Starts ProfilePoints empty so callers can add points without a null check.
        /// </summary>
        public Profile()
        {
            ProfilePoints = new List<ProfileTestPoint>();
        }

        //To return profile points as a table
        public System.Data.DataTable ReturnProfilePointsTable()
        {
            //Create a new datatable
            System.Data.DataTable Dtb = new System.Data.DataTable();
            //Add the relevant fields
            Dtb.Columns.Add("ID", Type.GetType("System.Int32"));
            // Columns added without a type default to string, so Time, DispTemperature and
            // DispEmissivity hold preformatted text while ID, Temperature and Emissivity stay
            // numeric.
            Dtb.Columns.Add("Time");
            Dtb.Columns.Add("Temperature", Type.GetType("System.Double"));
            Dtb.Columns.Add("Emissivity", Type.GetType("System.Double"));
            Dtb.Columns.Add("DispTemperature");
            Dtb.Columns.Add("DispEmissivity");
            //Add table rows
            System.Data.DataRow Dr;
            foreach (ProfileTestPoint P in ProfilePoints)
            {
                Dr = Dtb.NewRow();
                Dr[0] = P.TestPointID;
                // Only the first reading of each point is shown, so every point needs at least one
                // entry in ProfilePointValue. When that reading's ReadDate is null, the row keeps
                // just the ID and the other cells stay DBNull.
                if (P.ProfilePointValue[0].ReadDate != null)
                {
                    // ImportDate rebuilds a DateTime from the dotted ReadDate and the ReadTime
                    // strings, and it is reformatted here as a dash-separated date with a 24-hour
                    // time.
                    Dr[1] = P.ProfilePointValue[0].ImportDate.ToString("yyyy-MM-dd HH:mm:ss");
                    Dr[2] = P.ProfilePointValue[0].Temperature;
                    // Emissivity and its display text come from the test point's own settings, not
                    // from the reading.
                    Dr[3] = P.Emissivity;
                    Dr[4] = P.ProfilePointValue[0].DisplayTemperature;
                    Dr[5] = P.DisplayEmissivity;
                }
                Dtb.Rows.Add(Dr);
            }
            //Return the table
            return Dtb;
        }
    }

    /// <summary>
    /// Port display in combo box
    /// </summary>
    public class PortItem
    {
        /// <summary>
        /// Holds the name used to open the serial port, while DisplayText may carry an extra device
        /// suffix.
        /// </summary>
        public string PortID { get; set; }
        public string DisplayText { get; set; }

        public PortItem(string sID, string sDisplayText)
        {
            this.PortID = sID;
            this.DisplayText = sDisplayText;
        }

        public PortItem()
        {
            this.PortID = string.Empty;
            this.DisplayText = string.Empty;
        }

        /// <summary>
        /// The combo box shows an item's ToString, so the list displays DisplayText while PortID
        /// stays reachable through SelectedItem.
        /// </summary>
        public override string ToString()
        {
            return DisplayText;
        }
    }

    /// <summary>
    /// Holds the settings for one test point. Each compensation and alarm value has its own Enable
    /// flag and a Display string, and that string is set separately, not computed from the number
    /// here.
    /// </summary>
    public class ProfileTestPoint
    {
        public string ProfileID { get; set; }
        public int TestPointID { get; set; }
        public double Emissivity { get; set; }
        public string DisplayEmissivity { get; set; }
        public double TransmittanceCompensationParameters { get; set; }
        public bool TransmittanceCompensationEnable { get; set; }
        public string DisplayTransmittanceCompensation { get; set; }
        public double BackgroundCompensationParameters { get; set; }
        public bool BackgroundCompensationEnabled { get; set; }
        public string DisplayBackgroundCompensation { get; set; }
        public double HighAlarmTemperature { get; set; }
        public bool HighAlarmEnable { get; set; }
        public string DisplayHighAlarm { get; set; }
        public double LowAlarmTemperature { get; set; }
        public bool LowAlarmEnable { get; set; }
        public string DisplayLowAlarm { get; set; }
        /// <summary>
        /// Holds the readings taken at this point; ReturnProfilePointsTable reads only element 0.
        /// </summary>
        public List<ProfileTestPointValue> ProfilePointValue { get; set; }

        public ProfileTestPoint()
        {
            ProfilePointValue = new List<ProfileTestPointValue>();
        }
    }

    public class ProfileTestPointValue
    {
        public string ProfileGUID { get; set; }
        public int TestPointID { get; set; }
        public double Emissivity { get; set; }
        public double Temperature { get; set; }
        public UnitType TemperatureUnit { get; set; }
        public string TemperatureStatus { get; set; }
        public string DisplayTemperature { get; set; }
        public string DisplayEmissivity { get; set; }
        public string ReadDate { get; set; }
        public string ReadTime { get; set; }
        /// <summary>
        /// Exposes the stored ReadDate and ReadTime strings as one DateTime, in both directions.
        /// </summary>
        public DateTime ImportDate
        {
            get
            {
                try
                {
                    // Expects ReadDate as year.month.day and ReadTime as hour:minute:second, with
                    // each part converted by Convert.ToInt32, so zero padding is optional.
                    var dt = ReadDate.Trim().Split(new char[] { '.' });
                    var tim = ReadTime.Trim().Split(new char[] { ':' });
                    return new DateTime(Convert.ToInt32(dt[0]), Convert.ToInt32(dt[1]), Convert.ToInt32(dt[2]), Convert.ToInt32(tim[0]), Convert.ToInt32(tim[1]), Convert.ToInt32(tim[2]));
                }
                catch (Exception ex)
                {
                    // Lands here on a null string, too few parts, non-numeric text or an
                    // out-of-range value. The exception and the raw strings are logged, and a
                    // fixed fallback date is returned instead of throwing.
                    Program.log.WriteException(ex.ToString());
                    Program.log.WriteException("Error Date Format:" + ReadDate + " " + ReadTime);
                    return new DateTime(2014, 1, 1);
                }
            }
            set
            {
                // Writes zero-padded parts, so month 3 and second 5 become "03" and "05", giving
                // the shape the getter splits.
                ReadDate = value.Year.ToString("0000") + "." + value.Month.ToString("00") + "." + value.Day.ToString("00");
                ReadTime = value.Hour.ToString("00") + ":" + value.Minute.ToString("00") + ":" + value.Second.ToString("00");
            }
        }
    }

    public class ProfileCreateType
    {
        public string Level1 { get; set; }
        public string Level2 { get; set; }
        public decimal TestPoint { get; set; }
    }

    public class TemperatureRecord
    {
        public double Temperature { get; set; }
        public UnitType TemperatureType { get; set; }
    }

    public class TrendCurvePointer
    {
        public TrendCurvePointer()
        {
            TrendCurveRecords = new List<TrendCurveRecord>();
        }
        public string TrendGuid { get; set; }
        public double CurveEmissivity { get; set; }
        public double CurveTransmittanceCompensationParameters { get; set; }
        public bool CurveTransmittanceCompensationEnable { get; set; }
        public double CurveBackgroundCompensationParameters { get; set; }
        public bool CurveBackgroundCompensationEnabled { get; set; }
        public string CurveTime { get; set; }
        public string CurveDate { get; set; }
        public int TimeSpan { get; set; }
        /// <summary>
        /// Uses the same string format as ProfileTestPointValue.ImportDate.
        /// </summary>
        public DateTime CreationDate
        {
            set
            {
                CurveDate = value.Year.ToString("0000") + "." + value.Month.ToString("00") + "." + value.Day.ToString("00");
                CurveTime = value.Hour.ToString("00") + ":" + value.Minute.ToString("00") + ":" + value.Second.ToString("00");
            }

            // Has no catch, unlike ImportDate, so a null or malformed CurveDate or CurveTime makes
            // this getter throw to the caller.
            get
            {
                var dt = CurveDate.Trim().Split(new char[] { '.' });
                var tim = CurveTime.Trim().Split(new char[] { ':' });
                return new DateTime(Convert.ToInt32(dt[0]), Convert.ToInt32(dt[1]), Convert.ToInt32(dt[2]), Convert.ToInt32(tim[0]), Convert.ToInt32(tim[1]), Convert.ToInt32(tim[2]));
            }
        }
        public List<TrendCurveRecord> TrendCurveRecords { get; set; }
    }

    public class TrendCurveRecord
    {
        public int PointNum { get; set; }
        public string DisplayTemperature { get; set; }
        public double Temperature { get; set; }
        public UnitType TemperatureUnit { get; set; }
    }

    public class BasicRecord
    {
        public int ID { get; set; }
        public string BasicGUID { get; set; }
        public string BasicDate { get; set; }
        public string BasicTime { get; set; }
        /// <summary>
        /// Reads and writes BasicDate and BasicTime as one DateTime, in the same dotted date and
        /// colon time format as the other records.
        /// </summary>
        public DateTime CreationDate
        {
            set
            {
                BasicDate = value.Year.ToString("0000") + "." + value.Month.ToString("00") + "." + value.Day.ToString("00");
                BasicTime = value.Hour.ToString("00") + ":" + value.Minute.ToString("00") + ":" + value.Second.ToString("00");
            }

            get
            {
                // Propagates parsing errors to the caller, with no fallback value.
                var dt = BasicDate.Trim().Split(new char[] { '.' });
                var tim = BasicTime.Trim().Split(new char[] { ':' });
                return new DateTime(Convert.ToInt32(dt[0]), Convert.ToInt32(dt[1]), Convert.ToInt32(dt[2]), Convert.ToInt32(tim[0]), Convert.ToInt32(tim[1]), Convert.ToInt32(tim[2]));
            }
        }

        public string DisplayTemperature { get; set; }
        public double Temperature { get; set; }
        public UnitType TemperatureUnit { get; set; }
        public double Emissivity { get; set; }
        public double TransmittanceCompensationParameters { get; set; }
        public bool TransmittanceCompensationEnable { get; set; }
        public string DisplayBackgroundCompensation { get; set; }
        public double BackgroundCompensationParameters { get; set; }
        public UnitType BackgroundCompensationUnit { get; set; }
        public bool BackgroundCompensationEnabled { get; set; }

        public string DispEmissivity
        {
            get
            {
                // Divides by 1000 and shows two decimals, so a stored 950 gives "0.95".
                return (Emissivity / 1000.0).ToString("0.00");
            }
        }

        public string DispTransmittance
        {
            get
            {
                // Divides by 10, formats with default ToString and appends a percent sign, so 955
                // gives "95.5%" and 1000 gives "100%".
                return (TransmittanceCompensationParameters / 10.0).ToString() + "%";
            }
        }
    }

    public class CurrentRecord
    {
        public DateTime CreationDate { get; set; }
        public double Temperature { get; set; }
        public string TemperatureStatus { get; set; }
        public UnitType TemperatureUnit { get; set; }
        public string DisplayTemperature { get; set; }
        public decimal TimeDifferent { get; set; }
    }

    public class ModelInfo
    {
        public int ModelID { get; set; }
        public string ModelName { get; set; }
        public string ModelCode { get; set; }
        /// <summary>
        /// Stores the range limits in Celsius and Fahrenheit as separate fields, and nothing here
        /// converts one into the other.
        /// </summary>
        public double LowestTempC { get; set; }
        public double HighestTempC { get; set; }
        public double LowestTempF { get; set; }
        public double HighestTempF { get; set; }
    }
}
