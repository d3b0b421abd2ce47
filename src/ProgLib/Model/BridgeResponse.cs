using System;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Xml;
using System.Xml.Linq;
using Newtonsoft.Json.Linq;
using EvviVio.Model.Bridges;
using ProgLib.Interfaces;
using ProgLib.Enumeration;
using System.Collections.Generic;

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

        /// <summary>
        /// A response made here for the request: the message's methods are its rows.
        /// </summary>
        public BridgeResponse(ResponseMessage responseMessage, BridgeRequest bridgeRequest)
        {
            this.bridgeRequest = bridgeRequest;
            singleResponse = new SingleResponse { Success = true, Rows = responseMessage.AllBridgeMethods.Select(method => (object)JObject.FromObject(method)).ToList() };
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

        /// <summary>
        /// What the response holds: an error, no rows (a status), one row of one value (a text), or
        /// rows (a list).
        /// </summary>
        public BridgeResponseDiscriminator Discriminator
        {
            get
            {
                if (exception != null || singleResponse?.Success == false)
                    return BridgeResponseDiscriminator.Error;
                var rows = singleResponse?.Rows;
                if (rows == null || rows.Count == 0)
                    return BridgeResponseDiscriminator.Status;
                return rows.Count == 1 && ((JObject)rows[0]).Count == 1 ? BridgeResponseDiscriminator.Text : BridgeResponseDiscriminator.XmlOfList;
            }
        }

        /// <summary>
        /// The data of its kind: the error's message; the status, 0; the text (its one column by
        /// name, BText); the rows as XML, a "row" element each with an element a column.
        /// </summary>
        public dynamic Data
        {
            get
            {
                switch (Discriminator)
                {
                    case BridgeResponseDiscriminator.Error:
                        return exception?.Message ?? singleResponse.Message;
                    case BridgeResponseDiscriminator.Status:
                        return 0;
                    case BridgeResponseDiscriminator.Text:
                        var column = ((JObject)singleResponse.Rows[0]).Properties().First();
                        return new BText { [column.Name] = column.Value.ToString() };
                    default:
                        return new XElement("rows", singleResponse.Rows.Select(row => new XElement("row",
                            ((JObject)row).Properties().Select(column => new XElement(XmlConvert.EncodeLocalName(column.Name), column.Value.ToString()))))).ToString();
                }
            }
        }

        /// <summary>
        /// The response as the server kinds read it: SUCCESS or FAILURE, the bridge's message (else
        /// the status), and what failed (none when it went well).
        /// </summary>
        public string Status => Discriminator == BridgeResponseDiscriminator.Error ? Settings.FAILURE : Settings.SUCCESS;

        public string Message => singleResponse?.Message ?? Status;

        public string Failure => Discriminator == BridgeResponseDiscriminator.Error ? (string)Data : null;

        /// <summary>
        /// The answer as the message controllers read it: an Error entry with the error's message,
        /// else a Result entry holding the rows as dictionaries and arrays (BDictionary, BArray).
        /// </summary>
        public object ResultObject
        {
            get
            {
                if (Discriminator == BridgeResponseDiscriminator.Error)
                    return new BDictionary { { Constants.Error, Data } };
                return new BDictionary { { Constants.Result, new BArray((singleResponse?.Rows ?? new List<object>()).Select(BDictionary.From)) } };
            }
        }
    }

    /// <summary>A text answer: its one column by name; as text, its value.</summary>
    public class BText : BDictionary
    {
        public override string ToString() => Values.First()?.ToString();
    }

    public enum BridgeResponseDiscriminator
    {
        Status,
        XmlOfList,
        Text,
        Error
    }
}
