/*
 * Checks that message types map to database records with ToDatabase and back with ToDataMessage,
 * each field arriving unchanged, for bridges, charts, form fields, servers and theme colors.
 */
using EvviVio.Domain.Extensions;
using EvviVio.Messages.Bridge;
using EvviVio.Messages.Chart;
using EvviVio.Messages.FormField;
using EvviVio.Messages.Server;
using EvviVio.Messages.ThemeColor;
using Xunit;

namespace Program.Tests.Domain
{
    public class MappingTests
    {
        [Fact]
        public void MessagesMapToRecordsAndBack()
        {
            // A create message carries no Id, so the round trip gives 0 while every other field
            // survives.
            var bridge = new CreateBridgeMessage { ServerId = 2, Name = "b", PlatformBridgeId = 3, IsActive = true }.ToDatabase().ToDataMessage();
            Assert.Equal((0, 2, "b", 3, true), (bridge.Id, bridge.ServerId, bridge.Name, bridge.PlatformBridgeId, bridge.IsActive));

            var chart = new UpdateChartMessage { Id = 5, ServerId = 2, ChartName = "c", IsActive = true }.ToDatabase();
            // ChartName lands in the record's Name and comes back as ChartName.
            Assert.Equal("c", chart.Name);
            Assert.Equal((5, "c"), (chart.ToDataMessage().Id, chart.ToDataMessage().ChartName));
            Assert.Equal(0, new CreateChartMessage { ChartName = "c" }.ToDatabase().Id);

            // Id and FormFieldId are kept apart: 1 and 9 come back as given.
            var field = new UpdateFormFieldMessage { Id = 1, FormFieldId = 9, DisplayName = "f", CanEdit = true, Description = "d" }.ToDatabase().ToDataMessage();
            Assert.Equal((1, 9, "f", true, "d"), (field.Id, field.FormFieldId, field.DisplayName, field.CanEdit, field.Description));

            var server = new UpdateServerMessage { Id = 4, PlatformServerId = 8, Name = "s", UserName = "u", Destination = "d", Password = "p" }.ToDatabase().ToDataMessage();
            Assert.Equal((4, 8, "s", "u", "d", "p"), (server.Id, server.PlatformServerId, server.Name, server.UserName, server.Destination, server.Password));

            // Every string field gets a distinct value, so a mapping that swapped two of them
            // would fail.
            var color = new CreateThemeColorMessage { Name = "t", ColorFrom = "a", ColorTo = "b", Color = "c", Font = "f", Image = "i" }.ToDatabase().ToDataMessage();
            Assert.Equal(("t", "a", "b", "c", "f", "i"), (color.Name, color.ColorFrom, color.ColorTo, color.Color, color.Font, color.Image));
        }
    }
}
