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
    }
}
