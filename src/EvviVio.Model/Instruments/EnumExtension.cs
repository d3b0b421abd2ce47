using System;

namespace EvviVio.Instruments
{
    /// <summary>
    /// Enum helpers.
    /// </summary>
    public static class EnumExtension
    {
        /// <summary>
        /// The number of the enum's value, as it stands in its declaration.
        /// </summary>
        public static int ToInt(this Enum value)
        {
            return Convert.ToInt32(value);
        }

        /// <summary>
        /// The value's description (its DescriptionAttribute), else its name.
        /// </summary>
        public static string GetDescription(this Enum value)
        {
            var field = value.GetType().GetField(value.ToString());
            return (Attribute.GetCustomAttribute(field, typeof(System.ComponentModel.DescriptionAttribute)) as System.ComponentModel.DescriptionAttribute)?.Description ?? value.ToString();
        }
    }
}
