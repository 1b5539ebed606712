namespace ExtensionMethods
{
    using System;
    using System.Globalization;
    using System.Xml.Linq;
    using System.Xml.Serialization;

    public static class Extensions
    {
        public static bool Contains(this string source, string value, StringComparison comparisonType)
        {
            return source.IndexOf(value, comparisonType) >= 0;
        }

        /// <summary>
        /// The text in a char field of the tool's fixed length: cut to that length or filled with
        /// NUL; null gives an all-NUL field.
        /// </summary>
        public static char[] StringToCharArray(this string text, int length)
        {
            var result = new char[length];
            (text ?? string.Empty).CopyTo(0, result, 0, Math.Min(length, (text ?? string.Empty).Length));
            return result;
        }

        /// <summary>
        /// Date as the tool stores it: "ddMMyy".
        /// </summary>
        public static char[] DateTimeToDateCharArray(this DateTime dateTime)
        {
            return dateTime.ToString("ddMMyy", CultureInfo.InvariantCulture).ToCharArray();
        }

        /// <summary>
        /// Time as the tool stores it: "HHmmss".
        /// </summary>
        public static char[] DateTimeToTimeCharArray(this DateTime dateTime)
        {
            return dateTime.ToString("HHmmss", CultureInfo.InvariantCulture).ToCharArray();
        }

        /// <summary>
        /// The date and time the tool stores as "ddMMyy" and "HHmmss", read with the given styles;
        /// DateTime.MinValue when they do not read.
        /// </summary>
        public static DateTime CharArraysToDateTime(this char[] date, char[] time, DateTimeStyles styles)
        {
            DateTime.TryParseExact(new string(date ?? new char[0]) + new string(time ?? new char[0]), "ddMMyyHHmmss",
                CultureInfo.InvariantCulture, styles, out var result);
            return result;
        }

        /// <summary>
        /// Reads an object back from the XML that XmlSerializer wrote for it.
        /// </summary>
        public static T FromXElement<T>(this XElement xElement)
        {
            using (var reader = xElement.CreateReader())
            {
                return (T)new XmlSerializer(typeof(T)).Deserialize(reader);
            }
        }
    }
}
