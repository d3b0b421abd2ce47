using System.Collections.Generic;
using BrideDex.Aura.Response;
using Newtonsoft.Json;
using Xunit;

namespace Program.Tests.Aura
{
    public class ResponseTests
    {
        [Fact]
        public void MatrixResponseKeepsEveryMemberThroughTheBridgesJson()
        {
            var matrix = new Matrix { Id = "7", Success = true, Message = "ok", Tables = new List<Table> { new Table {
                Name = "t", CurrentPage = 2, TotalPages = 3,
                Columns = new List<Column> { new Column { Name = "n", Header = "N", Length = 9, Type = "TEXT", Order = 1, Hide = "no" } },
                Rows = new List<Row> { new Row { Order = 4, Columns = new List<RowColumn> { new RowColumn { Column = 1, Value = "v" } } } } } } };

            string json = JsonConvert.SerializeObject(matrix);

            Assert.Equal("{\"Tables\":[{\"Name\":\"t\",\"Columns\":[{\"Name\":\"n\",\"Header\":\"N\",\"Length\":9,\"Type\":\"TEXT\",\"Order\":1,\"Hide\":\"no\"}],"
                + "\"Rows\":[{\"Order\":4,\"Columns\":[{\"Column\":1,\"Value\":\"v\"}]}],\"CurrentPage\":2,\"TotalPages\":3}],\"Success\":true,\"Message\":\"ok\",\"Id\":\"7\"}", json);
            Assert.Equal(json, JsonConvert.SerializeObject(JsonConvert.DeserializeObject<Matrix>(json)));
        }
    }
}
