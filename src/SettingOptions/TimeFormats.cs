/*
 * Byte-backed enum that selects between a 24-hour and a 12-hour time format, each value with a
 * Description text.
 */
namespace iPressNG2016.Desktop.SettingOptions
{
    using System.ComponentModel;

    /// <summary>
    /// Time format selection
    /// </summary>
    [TypeConverter(typeof(EnumDescriptionTypeConverter))]
	public enum TimeFormats : byte
    {
        /// <summary>
        /// As zero, this is the value an unassigned field of this enum holds by default.
        /// </summary>
        [Description("24h")]
        Timeformat24H=0x0,

        [Description("12h")]
        Timeformat12H=0x1,

    }
}
