/*
 * Stand-in for the infrared thermometer the program talks to: it answers each command line from
 * its own state. A query "?XY" is answered "XY<value>", a setting "$XY<value>" with "XYT" when
 * taken and "XYF" when refused; an unknown command is refused the same way. What the program sets
 * (unit, emissivity, compensations, alarms, profiles) is what later queries return. The reading is
 * its own measurement, a temperature that drifts slowly within the model's range, given in the
 * unit in force; the stored readings, trend curves and profiles start from a few items taken from
 * that measurement before the start.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Thermometer
{
    /// <summary>
    /// A temperature as it was given, with its unit letter, shown in either unit.
    /// </summary>
    sealed class Temperature
    {
        public double Value;
        public char Unit;

        public Temperature(double value, char unit)
        {
            Value = value;
            Unit = unit;
        }

        /// <summary>
        /// One decimal and the unit letter, e.g. "1234.5C"; converted when the unit differs.
        /// </summary>
        public string Format(char unit)
        {
            double value = Value;
            if (unit != Unit)
            {
                value = unit == 'F' ? Math.Round(Value * 9.0 / 5.0 + 32, 1) : Math.Round((Value - 32) * 5.0 / 9.0, 1);
            }
            return value.ToString("0.0", CultureInfo.InvariantCulture) + unit;
        }

        /// <summary>
        /// Reads "1000.0C", "25F" or "855,0C"; null when the text is not a number with C or F.
        /// </summary>
        public static Temperature Parse(string text)
        {
            double value;
            if (text.Length < 2 || (!text.EndsWith("C") && !text.EndsWith("F"))
                || !double.TryParse(text.Substring(0, text.Length - 1).Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out value))
            {
                return null;
            }
            return new Temperature(value, text[text.Length - 1]);
        }
    }

    /// <summary>
    /// The measuring settings: those of the meter itself, and those stored with each reading,
    /// curve and profile test point.
    /// </summary>
    class Settings
    {
        public int Emissivity = 950;        // thousandths
        public int Transmittance = 1000;    // tenths of a percent
        public bool TransmittanceOn;
        public Temperature Background = new Temperature(25, 'C');
        public bool BackgroundOn;
        public Temperature HighAlarm;
        public bool HighAlarmOn;
        public Temperature LowAlarm;
        public bool LowAlarmOn;

        public void CopyTo(Settings other)
        {
            other.Emissivity = Emissivity;
            other.Transmittance = Transmittance;
            other.TransmittanceOn = TransmittanceOn;
            other.Background = Background;
            other.BackgroundOn = BackgroundOn;
            other.HighAlarm = HighAlarm;
            other.HighAlarmOn = HighAlarmOn;
            other.LowAlarm = LowAlarm;
            other.LowAlarmOn = LowAlarmOn;
        }
    }

    /// <summary>
    /// A stored reading with the settings it was taken with (a basic record), or the reading of a
    /// profile test point (whose settings are the point's).
    /// </summary>
    class Reading : Settings
    {
        public DateTime Taken;
        public Temperature Value;
    }

    sealed class TestPoint : Settings
    {
        public Reading Reading;    // null until measured
    }

    sealed class Profile
    {
        public string Level1;
        public string Level2;
        public List<TestPoint> Points = new List<TestPoint>();
    }

    sealed class Trend : Settings
    {
        public DateTime Started;
        public int Interval;    // milliseconds
        public List<Temperature> Points = new List<Temperature>();
    }

    sealed class Device
    {
        /// <summary>
        /// The models the stand-in can be, by their ?Cu reply, with their range in Celsius.
        /// </summary>
        public static readonly Dictionary<string, double[]> Models = new Dictionary<string, double[]>
        {
            { "Cu1M", new double[] { 400, 2000 } },
            { "Cu2M", new double[] { 691, 3000 } },
        };

        private const int MaxTestPoints = 999;

        private readonly string model;
        private readonly string serial;
        private readonly double lowestC;
        private readonly double highestC;

        private char unit = 'C';
        private bool measuring;
        private readonly Settings settings = new Settings();

        private readonly List<Reading> basics = new List<Reading>();
        private readonly List<Trend> trends = new List<Trend>();
        private readonly List<Profile> profiles = new List<Profile>();
        private Reading basic;
        private Trend trend;
        private Profile profile;
        private TestPoint point;

        public Device(string model, string serial)
        {
            this.model = model;
            this.serial = serial;
            lowestC = Models[model][0];
            highestC = Models[model][1];
            settings.HighAlarm = new Temperature(highestC, 'C');
            settings.LowAlarm = new Temperature(lowestC, 'C');

            DateTime now = DateTime.Now;
            now = now.AddTicks(-(now.Ticks % TimeSpan.TicksPerSecond));

            // Three basic records of the last hours, with the settings then in force.
            int[] emissivities = { 950, 900, 850 };
            for (int i = 0; i < 3; i++)
            {
                Reading r = new Reading();
                settings.CopyTo(r);
                r.Emissivity = emissivities[i];
                r.TransmittanceOn = i == 1;
                r.BackgroundOn = i == 2;
                r.Taken = now.AddMinutes(-150 + 50 * i);
                r.Value = Measure(r.Taken);
                basics.Add(r);
            }

            // Two trend curves: one reading a second for a minute, one every 5 s for three minutes.
            int[][] curves = { new[] { 1000, 60 }, new[] { 5000, 36 } };
            for (int i = 0; i < curves.Length; i++)
            {
                Trend t = new Trend();
                settings.CopyTo(t);
                t.Interval = curves[i][0];
                t.Started = now.AddMinutes(-40 + 20 * i);
                for (int k = 0; k < curves[i][1]; k++)
                {
                    t.Points.Add(Measure(t.Started.AddMilliseconds((double)k * t.Interval)));
                }
                trends.Add(t);
            }

            // Two groups of profiles, every test point measured once.
            AddProfile("FRN", "A01", 3, now.AddMinutes(-90));
            AddProfile("FRN", "A02", 2, now.AddMinutes(-80));
            AddProfile("LDL", "B01", 2, now.AddMinutes(-70));
        }

        private void AddProfile(string level1, string level2, int count, DateTime taken)
        {
            Profile p = new Profile { Level1 = level1, Level2 = level2 };
            for (int j = 0; j < count; j++)
            {
                TestPoint tp = new TestPoint();
                settings.CopyTo(tp);
                tp.Emissivity = 950 - 25 * j;
                tp.HighAlarmOn = j == 0;
                tp.Reading = new Reading();
                tp.Reading.Taken = taken.AddSeconds(40 * j);
                tp.Reading.Value = Measure(tp.Reading.Taken);
                p.Points.Add(tp);
            }
            profiles.Add(p);
        }

        /// <summary>
        /// The temperature the meter sees at a time: a slow swing over twenty minutes with a small
        /// ripple, inside the model's range.
        /// </summary>
        private Temperature Measure(DateTime at)
        {
            double seconds = (at - new DateTime(2000, 1, 1)).TotalSeconds;
            double middle = (lowestC + highestC) / 2;
            double swing = (highestC - lowestC) * 0.3;
            double value = middle + swing * Math.Sin(2 * Math.PI * seconds / 1200) + swing * 0.02 * Math.Sin(2 * Math.PI * seconds / 37);
            return new Temperature(Math.Round(value, 1), 'C');
        }

        /// <summary>
        /// The reply to one command line (without its line end).
        /// </summary>
        public string Reply(string command)
        {
            command = command.Trim();
            string code = command.Length >= 3 ? command.Substring(1, 2) : command.TrimStart('?', '$');
            string reply = null;
            if (command.Length >= 3 && command[0] == '?')
            {
                reply = Query(code);
            }
            else if (command.Length >= 3 && command[0] == '$' && Set(code, command.Substring(3)))
            {
                reply = code + "T";
            }
            return reply ?? code + "F";
        }

        private static string Flag(bool on)
        {
            return on ? "T" : "F";
        }

        private static string Date(DateTime d)
        {
            return d.ToString("yyyy.MM.dd", CultureInfo.InvariantCulture);
        }

        private static string Time(DateTime d)
        {
            return d.ToString("HH:mm:ss", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// The reply to "?code", or null when there is nothing to answer (nothing selected).
        /// </summary>
        private string Query(string code)
        {
            // The settings of the selected record, curve or test point, by the first letter.
            Settings s = null;
            switch (code[0])
            {
                case 'C': case 'c': s = settings; break;
                case 'R': case 'r': s = basic; break;
                case 'G': case 'g': s = trend; break;
                case 'P': case 'p': s = point; break;
            }

            switch (code)
            {
                case "Cu": return model;
                case "Cs": return "Cs" + serial;
                case "CU": return "CU" + unit;
                case "CX": return measuring ? "CT" + Measure(DateTime.Now).Format(unit) + "cT0" : null;
                case "Rn": return "Rn" + basics.Count;
                case "Gn": return "Gn" + trends.Count;
                case "Pn": return "Pn" + profiles.Count;
                case "PC": return profile == null ? null : "PC" + profile.Level1 + "#" + profile.Level2 + "#" + profile.Points.Count;
            }
            if (s == null)
            {
                return null;
            }

            switch (code)
            {
                case "CE": case "RE": case "GE": case "PE": return code + s.Emissivity;
                case "Ct": case "Rt": case "Gt": case "Pt": return code + s.Transmittance;
                case "ct": case "rt": case "gt": case "pt": return code + Flag(s.TransmittanceOn);
                case "CB": case "RB": case "GB": case "PB": return code + s.Background.Format(unit);
                case "cB": case "rB": case "gB": case "pB": return code + Flag(s.BackgroundOn);
                case "CH": case "PH": return code + s.HighAlarm.Format(unit);
                case "cH": case "pH": return code + Flag(s.HighAlarmOn);
                case "Cg": case "Pg": return code + s.LowAlarm.Format(unit);
                case "cg": case "pg": return code + Flag(s.LowAlarmOn);
                case "Rc": return code + Time(basic.Taken);
                case "Rd": return code + Date(basic.Taken);
                case "RT": return code + basic.Value.Format(unit);
                case "GP": return code + trend.Interval;
                case "Gc": return code + Time(trend.Started);
                case "Gd": return code + Date(trend.Started);
                case "GL": return code + trend.Points.Count;
                case "GA":
                    // Every point of the curve, one record "GA<point>#<temperature>" a line, the
                    // points counted from 0.
                    return trend.Points.Count == 0 ? null
                        : string.Join("\r\n", trend.Points.Select((t, k) => "GA" + k + "#" + t.Format(unit)));
                // A test point that was never measured answers 8191 for its time.
                case "Pc": return code + (point.Reading == null ? "8191" : Time(point.Reading.Taken));
                case "Pd": return point.Reading == null ? null : code + Date(point.Reading.Taken);
                case "PT": return point.Reading == null ? null : code + point.Reading.Value.Format(unit);
                case "pT": return point.Reading == null ? null : code + "0";
            }
            return null;
        }

        /// <summary>
        /// Carries out "$code value"; false when it is refused.
        /// </summary>
        private bool Set(string code, string value)
        {
            switch (code)
            {
                case "CU":
                    if (value != "C" && value != "F")
                    {
                        return false;
                    }
                    unit = value[0];
                    return true;
                case "Cq":
                    measuring = true;
                    return true;
                case "Ce":
                    measuring = false;
                    return true;
                case "RX":
                    basic = Select(basics, value);
                    return basic != null;
                case "GX":
                    trend = Select(trends, value);
                    return trend != null;
                case "Pl":
                    profile = Select(profiles, value);
                    point = null;
                    return profile != null;
                case "PX":
                    {
                        // <level 1>#<level 2>#<test point>
                        string[] parts = value.Split('#');
                        Profile p = parts.Length == 3 ? Find(parts[0], parts[1]) : null;
                        point = p == null ? null : Select(p.Points, parts[2]);
                        return point != null;
                    }
                case "PO":
                    {
                        string[] parts = value.Split('#');
                        Profile p = parts.Length == 2 ? Find(parts[0], parts[1]) : null;
                        if (p == null)
                        {
                            return false;
                        }
                        profiles.Remove(p);
                        profile = null;
                        point = null;
                        return true;
                    }
                case "PC":
                    {
                        // <level 1>#<level 2>#<count>: a new profile of unmeasured points with the
                        // meter's settings; names are three characters and must be new.
                        string[] parts = value.Split('#');
                        int count;
                        if (parts.Length != 3 || parts[0].Length != 3 || parts[1].Length != 3 || Find(parts[0], parts[1]) != null
                            || !int.TryParse(parts[2], NumberStyles.None, CultureInfo.InvariantCulture, out count) || count < 1 || count > MaxTestPoints)
                        {
                            return false;
                        }
                        Profile p = new Profile { Level1 = parts[0], Level2 = parts[1] };
                        for (int j = 0; j < count; j++)
                        {
                            TestPoint tp = new TestPoint();
                            settings.CopyTo(tp);
                            p.Points.Add(tp);
                        }
                        profiles.Add(p);
                        profile = p;
                        point = null;
                        return true;
                    }
                case "PS":
                    // Ends the editing of the selected test point; its values are already kept.
                    return point != null;
            }

            Settings s = code[0] == 'C' || code[0] == 'c' ? settings : code[0] == 'P' || code[0] == 'p' ? point : null;
            if (s == null)
            {
                return false;
            }
            switch (code)
            {
                case "CE": case "PE": return SetNumber(value, 10, 1000, ref s.Emissivity);
                case "Ct": case "Pt": return SetNumber(value, 0, 1000, ref s.Transmittance);
                case "ct": case "pt": return SetFlag(value, ref s.TransmittanceOn);
                case "CB": case "PB": return SetTemperature(value, ref s.Background);
                case "cB": case "pB": return SetFlag(value, ref s.BackgroundOn);
                case "CH": case "PH": return SetTemperature(value, ref s.HighAlarm);
                case "cH": case "pH": return SetFlag(value, ref s.HighAlarmOn);
                case "Cg": case "Pg": return SetTemperature(value, ref s.LowAlarm);
                case "cg": case "pg": return SetFlag(value, ref s.LowAlarmOn);
            }
            return false;
        }

        private Profile Find(string level1, string level2)
        {
            return profiles.FirstOrDefault(p => p.Level1 == level1 && p.Level2 == level2);
        }

        /// <summary>
        /// The item at a one-based index given as text, or null.
        /// </summary>
        private static T Select<T>(List<T> items, string index) where T : class
        {
            int i;
            return int.TryParse(index, NumberStyles.None, CultureInfo.InvariantCulture, out i) && i >= 1 && i <= items.Count ? items[i - 1] : null;
        }

        /// <summary>
        /// Takes a whole number within min..max, such as "950": the meter counts emissivity in
        /// thousandths and transmittance in tenths of a percent.
        /// </summary>
        private static bool SetNumber(string text, int min, int max, ref int target)
        {
            int value;
            if (!int.TryParse(text, NumberStyles.None, CultureInfo.InvariantCulture, out value) || value < min || value > max)
            {
                return false;
            }
            target = value;
            return true;
        }

        private static bool SetFlag(string text, ref bool target)
        {
            if (text != "T" && text != "F")
            {
                return false;
            }
            target = text == "T";
            return true;
        }

        private static bool SetTemperature(string text, ref Temperature target)
        {
            Temperature t = Temperature.Parse(text);
            if (t == null)
            {
                return false;
            }
            target = t;
            return true;
        }
    }
}
