namespace EvviVio.Messages.Chart
{
    /// <summary>
    /// Asks for a chart to be created; the store gives it its Id.
    /// </summary>
    public class CreateChartMessage
    {
        public int ServerId { get; set; }
        public string ChartName { get; set; }
        public bool IsActive { get; set; }
    }

    /// <summary>
    /// Asks for the chart with this Id to be updated.
    /// </summary>
    public class UpdateChartMessage : CreateChartMessage
    {
        public int Id { get; set; }
    }

    /// <summary>
    /// The stored state of a chart.
    /// </summary>
    public class ChartDataMessage : CreateChartMessage
    {
        public int Id { get; set; }
    }
}
