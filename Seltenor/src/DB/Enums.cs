/*
 * The enumerations the program stores and passes around: the temperature unit (its name, C or F,
 * is what the database and the meter's commands hold), the kind of analysis report and the
 * meter's backlight level.
 */
namespace Seltenor.DB
{
    public enum UnitType
    {
        C,
        F
    }

    public enum ReportType
    {
        PROFILES,
        TESTPOINT,
        MODEL
    }

    public enum BackLightLevel
    {
        OFF,
        LEVEL1,
        LEVEL2
    }
}
