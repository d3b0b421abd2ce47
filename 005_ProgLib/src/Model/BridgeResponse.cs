using System;
using System.Runtime.CompilerServices;
using EvviVio.Model.Bridges;

namespace ProgLib.Model
{
    /// <summary>
    /// Holds the result of one bridge call: single and matrix payloads, an exception and the
    /// request.
    /// </summary>
    public class BridgeResponse
    {
        SingleResponse singleResponse;
        MatrixResponse matrixResponse;
        Exception exception;
        BridgeRequest bridgeRequest;

        public SingleResponse SingleResponse
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                singleResponse = value;
            }
        }

        public MatrixResponse MatrixResponse
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                matrixResponse = value;
            }
        }

        public Exception Exception
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                exception = value;
            }

        }

        public BridgeRequest BridgeRequest
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                bridgeRequest = value;
            }

        }
    }
}
