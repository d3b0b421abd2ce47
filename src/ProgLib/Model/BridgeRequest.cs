/*
 * Carries one bridge call from a data controller to the code that sends it. Callers fill it with
 * object initializers, through properties that are mostly write-only. It is read back through
 * Parameters, CurrentDictionary, Delegate, BridgeResponseHandler and Request. Request turns the
 * stored single request into a BrideDex.Aura request by a JSON round trip, and BridgeType and
 * BridgeMethod take the place of the request's own Type and Method. The data controllers route
 * answers by reading bridgeResponse.BridgeRequest.Request.Method. When the properties hold the
 * table key, Delegate must be set before RequestProperties.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using ProgLib.Interfaces;
using EvviVio.Model.Bridges;
using static ProgLib.Enumeration.Constants;
using Newtonsoft.Json.Linq;

namespace ProgLib.Model
{
    public class BridgeRequest
    {
        /// <summary>The files a request is written to and answered in, its control and its origin.</summary>
        public string RequestFile { get; set; }
        public string ResponseFile { get; set; }
        public string ControlId { get; set; }
        public string OriginKey { get; set; }

        /// <summary>
        /// Backing fields; most can be set only through write-only properties, and only the members
        /// below read them.
        /// </summary>
        RequestType requestType;
        /// <summary>
        /// When non-null these win over the single request's Type and Method in ToAura. For
        /// example, a request with BridgeType "mongodb" and BridgeMethod "GetDatabaseToken" comes
        /// out with Type "mongodb" and Method "GetDatabaseToken", whatever its SingleRequest held.
        /// </summary>
        string bridgeType, bridgeMethod;
        List<object> methodParameters;
        Dictionary<string, object> requestProperties;
        object tag;
        bool synchronous;
        SingleRequest singleRequest;
        MatrixRequest matrixRequest;
        IBridgeCaller bridgeCaller;
        Action<BridgeResponse> bridgeResponseHandler;
        EvviVio.Model.Screens.BridgeScreenData bridgeScreenData;
        Parent parent;

        /// <summary>
        /// Used by the data controllers with object initializers; every field starts unset.
        /// </summary>
        public BridgeRequest()
        {
        }

        /// <summary>
        /// A request to the named bridge (its BridgeType).
        /// </summary>
        public BridgeRequest(string bridgeName)
        {
            // Same effect as setting BridgeType.
            bridgeType = bridgeName;
        }

        public EvviVio.Model.Screens.BridgeScreenData BridgeScreenData
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                bridgeScreenData = value;
            }
        }

        public Parent Parent
        {
            get => parent;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                parent = value;
            }
        }

        /// <summary>
        /// RequestType.Single makes Request build the single form; any other value makes it build
        /// the matrix form.
        /// </summary>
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
                // The dictionary is stored before the key check. A null value is still stored, but
                // the ContainsKey call on it then throws NullReferenceException.
                requestProperties = value;
                // Reads bridgeCaller, so Delegate or SetResponseHandler must be set first, or this
                // throws NullReferenceException.
                if (requestProperties.ContainsKey(TABLE_BRIDGE_KEY))
                {
                    bridgeCaller.ScreenController.DataController.InMemoryPath = DATABASES_MEMORY_PATH;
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

        /// <summary>
        /// Reads and writes the same caller field that SetResponseHandler sets.
        /// </summary>
        public IBridgeCaller Delegate
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return bridgeCaller;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                bridgeCaller = value;
            }
        }

        public Action<BridgeResponse> BridgeResponseHandler
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return bridgeResponseHandler;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                bridgeResponseHandler = value;
            }
        }

        /// <summary>
        /// Sets the caller and the handler in one call. It writes the caller straight to the field
        /// and the handler through its property, which has the same effect.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetResponseHandler(IBridgeCaller bridgeCaller, Action<BridgeResponse> bridgeResponseHandler)
        {
            this.bridgeCaller = bridgeCaller;
            BridgeResponseHandler = bridgeResponseHandler;
        }

        /// <summary>
        /// The method parameters, which go out after the request's own parameters.
        /// </summary>
        public List<object> Parameters
        {
            // Returns the stored list itself, so changes made through it show in the request; the
            // value is null until MethodParameters is set.
            get
            {
                return methodParameters;
            }
        }

        public Dictionary<string, object> CurrentDictionary
        {
            get
            {
                // Returns the stored dictionary itself; the value is null until RequestProperties
                // is set.
                return requestProperties;
            }
        }

        /// <summary>
        /// The request in its BrideDex.Aura form, a Single or, for a matrix request, the Matrix.
        /// Each read builds a new one.
        /// </summary>
        public BrideDex.Aura.Request.Base Request
        {
            get
            {
                // Only requestType chooses the form; a request that is not Single goes out as the
                // matrix even if a single request is also set.
                if (!isUsingSingle())
                    return RequestMatrix;
                return ToAura<BrideDex.Aura.Request.Single>(singleRequest);
            }
        }

        public BrideDex.Aura.Request.Matrix RequestMatrix
        {
            get
            {
                // Built on every read, whatever requestType holds; the value is null when no
                // matrix request was set.
                return ToAura<BrideDex.Aura.Request.Matrix>(matrixRequest);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool isUsingSingle()
        {
            // Request relies on this to pick between the single and the matrix form.
            return requestType == RequestType.Single;
        }

        /// <summary>
        /// Copies the request's Id, parameters and tables, which both forms name alike; BridgeType
        /// and BridgeMethod name the call, else the request's own Type and Method do.
        /// </summary>
        T ToAura<T>(SingleRequest request) where T : BrideDex.Aura.Request.Base
        {
            // With no request set, Request and RequestMatrix return null rather than an empty
            // request.
            if (request == null)
                return null;
            // Newtonsoft serializes the request and reads the result into T by property name;
            // properties of T with no counterpart keep their defaults.
            T aura = JToken.FromObject(request).ToObject<T>();
            aura.Type = bridgeType ?? request.Type;
            aura.Method = bridgeMethod ?? request.Method;
            return aura;
        }
    }
}
