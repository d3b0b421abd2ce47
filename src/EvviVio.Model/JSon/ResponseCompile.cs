using EvviVio.Model.Bridges;

namespace EvviVio.Model.JSon
{
    /// <summary>
    /// The bridge's JSON answer read whole: a single response's Message, Success, Rows and Id, and
    /// a matrix response's Tables, which MatrixResponse holds together.
    /// </summary>
    public class ResponseCompile : MatrixResponse
    {
    }
}
