namespace EvviVio.Constants
{
    /// <summary>
    /// The widths of a grid's columns, in points.
    /// </summary>
    public static class ScreenConstants
    {
        public const int COLUMN_WIDTH_60 = 60;
        public const int COLUMN_WIDTH_100 = 100;
        public const int COLUMN_WIDTH_125 = 125;
        public const int COLUMN_WIDTH_150 = 150;
    }
}
