/*
 * Maps Chart entities to chart data messages, and builds Chart entities from create and update
 * messages, copying each field directly.
 */
using EvviVio.Messages.Chart;
using EvviVio.Model.Database;

namespace EvviVio.Domain.Extensions
{
    public static class ChartExtension
    {
        /// <summary>
        /// The entity's Name is sent as ChartName, and the two ToDatabase methods map ChartName
        /// back to Name.
        /// </summary>
        public static ChartDataMessage ToDataMessage(this Chart chart) => new ChartDataMessage
        {
            Id = chart.Id,
            ServerId = chart.ServerId,
            ChartName = chart.Name,
            IsActive = chart.IsActive
        };

        public static Chart ToDatabase(this CreateChartMessage message) => new Chart
        {
            ServerId = message.ServerId,
            Name = message.ChartName,
            IsActive = message.IsActive
        };

        public static Chart ToDatabase(this UpdateChartMessage message) => new Chart
        {
            Id = message.Id,
            ServerId = message.ServerId,
            Name = message.ChartName,
            IsActive = message.IsActive
        };
    }
}
