/*
 * String constants naming chart kinds, each value spelled exactly as its constant's name, so a
 * chart type held as text can be compared with them or built from them.
 */
namespace EvviVio.Model.Chart
{
    /// <summary>
    /// The kinds of chart that a chart's type can name.
    /// </summary>
    public static class ChartNames
    {
        /// <summary>
        /// Ordinary string equality is case-sensitive, so "column" does not equal Column.
        /// </summary>
        public const string Column = "Column";
        public const string Line = "Line";
        public const string Area = "Area";
        public const string Bar = "Bar";
        public const string StackedColumn = "StackedColumn";
        public const string Pie = "Pie";
        public const string Doughnut = "Doughnut";
        public const string Radar = "Radar";
        public const string Scatter = "Scatter";
        public const string Bubble = "Bubble";
        public const string Funnel = "Funnel";
        public const string Pinned = "Pinned";
        public const string EmptyPoint = "EmptyPoint";
        public const string SeriesOffset = "SeriesOffset";
    }
}
