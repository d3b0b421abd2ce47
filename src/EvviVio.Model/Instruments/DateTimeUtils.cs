using System;

namespace EvviVio.Instruments
{
    /// <summary>
    /// A time's date and its time of day, each as text in the current culture's short form.
    /// </summary>
    public static class DateTimeUtils
    {
        public static string ConvertDateTimeToDateString(DateTime dateTime)
        {
            return dateTime.ToShortDateString();
        }

        public static string ConvertDateTimeToTimeString(DateTime dateTime)
        {
            return dateTime.ToShortTimeString();
        }
    }
}
