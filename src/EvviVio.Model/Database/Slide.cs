namespace EvviVio.Model.Database
{
    /// <summary>
    /// One slide of a chart; Repository adds a chart's first slide with the chart's theme.
    /// </summary>
    public class Slide
    {
        public int Id { get; set; }
        public int ChartId { get; set; }
        public int Index { get; set; }
        public string Theme { get; set; }
    }
}
