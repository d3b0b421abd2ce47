using System;
using System.Runtime.CompilerServices;
using EvviVio.Model.Bridges;
using ProgLib.Interfaces;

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
        BrideDex.Aura.Response.Single single;
        BrideDex.Aura.Response.Matrix matrix;
        IBridgeCaller bridgeCaller;

        public BridgeResponse()
        {
        }

        /// <summary>
        /// A response that holds only its caller, as in demo mode, where nothing is sent.
        /// </summary>
        public BridgeResponse(IBridgeCaller bridgeCaller)
        {
            this.bridgeCaller = bridgeCaller;
        }

        public SingleResponse SingleResponse
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return singleResponse;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                singleResponse = value;
            }
        }

        public MatrixResponse MatrixResponse
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return matrixResponse;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                matrixResponse = value;
            }
        }

        public Exception Exception
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return exception;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                exception = value;
            }

        }

        public BridgeRequest BridgeRequest
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return bridgeRequest;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                bridgeRequest = value;
            }

        }

        /// <summary>
        /// The single response in its BrideDex.Aura form; SingleResponse holds the same in the
        /// EvviVio form.
        /// </summary>
        public BrideDex.Aura.Response.Single Single
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return single;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                single = value;
            }
        }

        public BrideDex.Aura.Response.Matrix Matrix
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return matrix;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                matrix = value;
            }
        }
    }
}
