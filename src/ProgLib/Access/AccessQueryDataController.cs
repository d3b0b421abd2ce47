using ProgLib.Controllers.Data;
using Response = ProgLib.Model.BridgeResponse;
using System;
using EvviVio.Model.Details;
using System.Runtime.CompilerServices;

namespace ProgLib.Access
{
    /// <summary>
    /// Access backend for queries. Its ExecuteQuery runs the text on the bridge, as
    /// QueryDataController does; the result arrives through the handler.
    /// </summary>
    public class AccessQueryDataController : QueryDataController
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void ExecuteQuery(Query query, Action<Response> handler)
        {
            base.ExecuteQuery(query, handler);
        }
    }
}
