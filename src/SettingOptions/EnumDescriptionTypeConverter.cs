/*
 * Gives an enum value's string conversion the text of its Description attribute, or its name where
 * that is missing or empty; every other conversion goes to EnumConverter unchanged.
 */
namespace iPressNG2016.Desktop.SettingOptions
{
    using System;
    using System.ComponentModel;
    using System.Globalization;
    using System.Reflection;

    /// <summary>
    /// Shows an enum value by the text of its Description attribute, and the value's name where it
    /// has none.
    /// </summary>
    public class EnumDescriptionTypeConverter : EnumConverter
    {
        public EnumDescriptionTypeConverter(Type type) : base(type)
        {
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string) && value != null)
            {
                // A flags combination such as "A, B" or an undefined number such as "5" matches no
                // field, so GetField gives null and the base converter formats the value.
                FieldInfo field = value.GetType().GetField(value.ToString());
                if (field != null)
                {
                    var attribute = (DescriptionAttribute)Attribute.GetCustomAttribute(field, typeof(DescriptionAttribute));
                    return attribute != null && !string.IsNullOrEmpty(attribute.Description) ? attribute.Description : value.ToString();
                }
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
