namespace EvviVio.Model.Details
{
    /// <summary>
    /// What a query screen's session holds of the server it runs on: the connection properties
    /// (SqlServers) that go with each query.
    /// </summary>
    public class DashBoard
    {
        public string SqlServers { get; set; }
    }
}
