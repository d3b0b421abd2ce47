using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using ProgLib.Controllers.Data;
using ProgLib.Interfaces;
using ProgLib.Model;
using ProgLib.Enumeration;
using EvviVio.Model.Bridges;
using static ProgLib.Enumeration.Constants;
using ProgLib.Controllers.Screen;

namespace ProgLib.Model
{
    /// <summary>
    /// Describes one bridge call. The setters only store fields, except RequestProperties.
    /// </summary>
    public class BridgeRequest
    {
        RequestType requestType;
        string bridgeType, bridgeMethod;
        List<object> methodParameters;
        Dictionary<string, object> requestProperties;
        object tag;
        bool synchronous;
        SingleRequest singleRequest;
        MatrixRequest matrixRequest;
        IBridgeCaller ddelegate;
        Action<BridgeResponse> bridgeResponseHandler;

        public RequestType RequestType
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                requestType = value;
            }
        }

        public string BridgeType
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                bridgeType = value;
            }
        }
        public string BridgeMethod
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                bridgeMethod = value;
            }
        }
        public List<object> MethodParameters
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                methodParameters = value;
            }
        }
        public Dictionary<string, object> RequestProperties
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                requestProperties = value;
                // Reads ddelegate, so Delegate or SetResponseHandler must be set first, or this
                // throws NullReferenceException.
                if (requestProperties.ContainsKey(TABLE_BRIDGE_KEY))
                {
                    // Changes InMemoryPath on the caller's data controller only when the table
                    // bridge key is present.
                    ddelegate.ScreenController.DataController.InMemoryPath = DATABASES_MEMORY_PATH;
                }
            }
        }
        public object Tag
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                tag = value;
            }
        }

        public bool Synchronous
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                synchronous = value;
            }
        }

        public SingleRequest SingleRequest
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                singleRequest = value;
            }
        }

        public MatrixRequest MatrixRequest
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                matrixRequest = value;
            }
        }

        public IBridgeCaller Delegate
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                ddelegate = value;
            }
        }

        public Action<BridgeResponse> BridgeResponseHandler
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                bridgeResponseHandler = value;
            }
        }

        /// <summary>
        /// Writes the same field as Delegate; whichever is set last wins.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetResponseHandler(IBridgeCaller ddelegate, Action<BridgeResponse> bridgeResponseHandler)
        {
            this.ddelegate = ddelegate;
            BridgeResponseHandler = bridgeResponseHandler;
        }
    }
}
