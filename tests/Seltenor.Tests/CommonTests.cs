/*
 * Checks how KCommon parses meter reading text into a value and unit, and how it converts a record
 * into Program.DisplayUnit. The conversion test writes that static property, so the class runs in
 * the "Program" collection and sets Celsius back in finally.
 */
using Seltenor.DB;
using Seltenor.Helper;
using Xunit;

namespace Seltenor.Tests
{
    [Collection("Program")]
    public class CommonTests
    {
        [Fact]
        public void ReadingTextGivesItsValueAndUnit()
        {
            // Surrounding whitespace and the trailing CR LF are accepted. The letter after the
            // number selects the unit.
            TemperatureRecord celsius = KCommon.GetReadingFromString(" 1234.5C\r\n");
            Assert.Equal(1234.5, celsius.Temperature);
            Assert.Equal(UnitType.C, celsius.TemperatureType);

            TemperatureRecord fahrenheit = KCommon.GetReadingFromString("2253.1F");
            Assert.Equal(2253.1, fahrenheit.Temperature);
            Assert.Equal(UnitType.F, fahrenheit.TemperatureType);

            // Text that is not a number followed by a unit letter still parses; this one is
            // expected to give -39 in Celsius.
            TemperatureRecord other = KCommon.GetReadingFromString("cT1");
            Assert.Equal(-39, other.Temperature);
            Assert.Equal(UnitType.C, other.TemperatureType);
        }

        [Fact]
        public void ReadingIsConvertedToTheDisplayUnit()
        {
            try
            {
                Program.DisplayUnit = UnitType.F;
                // 1000.5 × 9/5 + 32 = 1800.9 + 32 = 1832.9 F. The reverse is (1832.9 − 32) × 5/9 =
                // 1000.5 C.
                TemperatureRecord toF = KCommon.ConvertToDisplayUnit(new TemperatureRecord { Temperature = 1000.5, TemperatureType = UnitType.C });
                Assert.Equal(1832.9, toF.Temperature);
                Assert.Equal(UnitType.F, toF.TemperatureType);

                Program.DisplayUnit = UnitType.C;
                TemperatureRecord toC = KCommon.ConvertToDisplayUnit(new TemperatureRecord { Temperature = 1832.9, TemperatureType = UnitType.F });
                Assert.Equal(1000.5, toC.Temperature);
                Assert.Equal(UnitType.C, toC.TemperatureType);

                // A record already in the display unit comes back with its value unchanged.
                TemperatureRecord same = KCommon.ConvertToDisplayUnit(new TemperatureRecord { Temperature = 700, TemperatureType = UnitType.C });
                Assert.Equal(700, same.Temperature);
            }
            finally
            {
                Program.DisplayUnit = UnitType.C;
            }
        }
    }
}
