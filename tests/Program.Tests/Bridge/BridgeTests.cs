using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using EvviVio.Model.Bridges;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Newtonsoft.Json.Linq;
using ProgLib.Bridge;
using ProgLib.Interfaces;
using ProgLib.Model;
using Xunit;

namespace Program.Tests.BridgeRequests
{
    /// <summary>
    /// BridgeCaller's settings are shared, so these tests run apart from all others.
    /// </summary>
    [CollectionDefinition(nameof(BridgeTests), DisableParallelization = true)]
    public class BridgeCollection { }

    /// <summary>
    /// Requests go out through BridgeCaller to the bridge stand-in, started on a free local port
    /// with a database made in a temporary folder; this class is the requests' IBridgeCaller.
    /// </summary>
    [Collection(nameof(BridgeTests))]
    public sealed class BridgeTests : IDisposable, IBridgeCaller
    {
        /// <summary>
        /// Row i for i = 1..7 is (i, 'p' + i, 20 + i), so ids 1 to 7, names p1 to p7 and ages 21 to
        /// 27; e.g. i = 3 gives (3, 'p3', 23).
        /// </summary>
        readonly TestBridge bridge = new TestBridge(("test.db", "CREATE TABLE people (id INTEGER, name TEXT, age INTEGER);"
            + string.Concat(Enumerable.Range(1, 7).Select(i => $"INSERT INTO people VALUES ({i}, 'p{i}', {20 + i});"))));
        readonly List<string> calls = new List<string>();

        public BridgeTests()
        {
            // TestBridge points only UrlBridge at the server, so the matrix URL is set here to the
            // same address.
            BridgeCaller.UrlBridgeMatrix = bridge.Server.Urls.First();
        }

        public void Dispose() => bridge.Dispose();

        void IBridgeCaller.RequestStarted(BridgeRequest bridgeRequest) => calls.Add("started");

        void IBridgeCaller.RequestCompleted(BridgeResponse bridgeResponse) => calls.Add("completed");

        Task<BridgeResponse> Send(BridgeRequest request, Action<BridgeRequest> execute = null)
        {
            var answer = new TaskCompletionSource<BridgeResponse>();
            // SetResult completes the task with whatever BridgeResponse the handler receives,
            // including one that carries an exception.
            request.SetResponseHandler(this, answer.SetResult);
            (execute ?? BridgeCaller.Execute)(request);
            // The timeout turns a handler that is never called into a TimeoutException instead of
            // a hung test.
            return answer.Task.WaitAsync(TimeSpan.FromSeconds(30));
        }

        /// <summary>
        /// The database file name goes first, then the method's own parameters: Ask("FetchRows",
        /// "people") sends ["test.db", "people"].
        /// </summary>
        static BridgeRequest Ask(string method, params object[] parameters) => new BridgeRequest
        {
            RequestType = RequestType.Single,
            BridgeType = "db2",
            BridgeMethod = method,
            MethodParameters = new List<object> { "test.db" }.Concat(parameters).ToList(),
            SingleRequest = new SingleRequest { Id = "1" }
        };

        [Fact]
        public async Task SingleRequestsComeBackWithTheRowsOrTheBridgesMessage()
        {
            var rows = await Send(Ask("FetchRows", "people"));
            // Each request reports started before completed, and each exactly once.
            Assert.Equal(new[] { "started", "completed" }, calls);
            Assert.True(rows.Single.Success);
            Assert.Equal(Enumerable.Range(1, 7), rows.SingleResponse.Rows.Select(r => (int)((JObject)r)["id"]));

            // @p1 takes 25, so only ages 26 and 27 match, that is p6 and p7 in id order.
            var query = await Send(Ask("ExecuteQuery", "SELECT name FROM people WHERE age > @p1 ORDER BY id", 25));
            Assert.Equal(new[] { "p6", "p7" }, query.SingleResponse.Rows.Select(r => (string)((JObject)r)["name"]));

            var failed = await Send(Ask("ExecuteQuery", "SELECT * FROM nowhere"));
            // A SQL error comes back as an unsuccessful answer with the database's message, not as
            // an exception on the response.
            Assert.False(failed.SingleResponse.Success);
            Assert.Contains("no such table: nowhere", failed.Single.Message);
            Assert.Null(failed.Exception);
        }

        [Fact]
        public async Task MatrixRequestComesBackWithItsPageFilteredAndSorted()
        {
            var request = new BridgeRequest
            {
                RequestType = RequestType.Matrix,
                BridgeType = "db2",
                MatrixRequest = new MatrixRequest
                {
                    Parameters = new List<object> { "test.db" },
                    PageSize = 2,
                    Tables = new List<RequestTable> { new RequestTable {
                        Name = "people", Page = 2,
                        Filters = new List<Filter> {
                            new Filter { Column = "age", Operator = ">", Value = "21" },
                            new Filter { AndOr = "AND", Column = "name", Operator = "<>", Value = "p5" } },
                        Sorts = new List<Sort> { new Sort { Column = "age", Ascending = false } } } }
                }
            };

            // JsonPost, the other way to send, gives the same answer.
            foreach (var response in new[] { await Send(request), await Send(request, r => JsonPost.ExecuteAsync(bridge.Server.Urls.First(), r)) })
            {
                // Ages 22 to 27 without p5, highest first: p7 p6 | p4 p3 | p2.
                var table = response.MatrixResponse.Tables.Single();
                // Columns keep their table order, so column 1 of each row is the name.
                Assert.Equal(new[] { "id", "name", "age" }, table.Columns.Select(c => c.Name));
                Assert.Equal(new object[] { "p4", "p3" }, table.Rows.Select(r => r.Columns.Single(c => c.Column == 1).Value));
                // Five rows at two per page make three pages, the second holding p4 and p3.
                Assert.Equal((2, 3), (table.CurrentPage, table.TotalPages));
                Assert.Equal(3, response.Matrix.Tables.Single().TotalPages);
            }
        }

        [Fact]
        public async Task RequestsCarryTheTokenAndTheAppToken()
        {
            // A bridge that answers with the tokens it was sent, as its message.
            var echo = WebApplication.Create(new[] { "--urls", "http://127.0.0.1:0" });
            echo.MapPost("/", (HttpRequest r) => Results.Text("{\"Success\":true,\"Message\":\"" + r.Headers["Token"] + " " + r.Headers["AppToken"] + "\"}"));
            await echo.StartAsync();
            // Only UrlBridge is moved to the echo server, which is enough for this single request.
            BridgeCaller.UrlBridge = echo.Urls.First();
            BridgeCaller.Token = "user";
            BridgeCaller.AppToken = "app";

            var response = await Send(Ask("FetchRows", "people"));
            await echo.DisposeAsync();

            // The echo's message is the Token header, a space, then the AppToken header.
            Assert.Equal("user app", response.Single.Message);
        }

        [Fact]
        public async Task UnreachableBridgeGivesTheExceptionAndStillCompletes()
        {
            await bridge.Server.StopAsync();

            var response = await Send(Ask("FetchRows", "people"));

            // The failure is caught into the response rather than thrown, no single answer is set,
            // and RequestCompleted still runs.
            Assert.IsType<HttpRequestException>(response.Exception);
            Assert.Null(response.Single);
            Assert.Equal(new[] { "started", "completed" }, calls);
        }
    }
}
