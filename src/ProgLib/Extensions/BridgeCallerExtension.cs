using System;
using System.Collections.Generic;
using System.Linq;
using EvviVio.Model.Screens;
using System.Runtime.CompilerServices;
using EvviVio.Model.Bridges;
using EvviVio.Model.Details;
using Newtonsoft.Json.Linq;
using ProgLib.Bridge;
using ProgLib.Instruments;
using ProgLib.Interfaces;
using ProgLib.Model;

namespace ProgLib.Extensions
{
	/// <summary>
	/// The message a server kind's data controller builds before its Delegate sends it (Apply):
	/// the bridge's method (Command), the database and the named parameters.
	/// </summary>
	public class RequestMessage
	{
		public int BridgeType { get; set; }
		public string Command { get; set; }
		public string Database { get; set; }
		public object LastEval { get; set; }
		public Dictionary<string, string> Parameters { get; set; } = new Dictionary<string, string>();
	}

	/// <summary>
	/// Delegate.Message and Delegate.Apply: a caller's message, sent through the one request path
	/// (BridgeCaller.Execute) as a single request of its Command, with the database and the named
	/// parameters.
	/// </summary>
	public static class BridgeCallerExtension
	{
		static readonly ConditionalWeakTable<IBridgeCaller, RequestMessage> messages = new ConditionalWeakTable<IBridgeCaller, RequestMessage>();

		extension(IBridgeCaller caller)
		{
			/// <summary>
			/// The caller's message, made on first use (on the open database) and again after each
			/// Apply, which sends it.
			/// </summary>
			public RequestMessage Message
			{
				get => messages.GetValue(caller, _ => new RequestMessage { Database = ProgSession.DatabaseName });
				set => messages.AddOrUpdate(caller, value);
			}

			/// <summary>
			/// Sends the message; the screen (else the caller) is told when it starts and ends. A
			/// failed response goes to the error handler where there is one, else to the handler.
			/// </summary>
			public void Apply(Action<BridgeResponse> handler, IBridgeCaller screen = null, Action<BridgeResponse> errorHandler = null)
			{
				var message = caller.Message;
				messages.Remove(caller);
				Send(message, handler, screen ?? caller, errorHandler);
			}

			/// <summary>The table the response holds: its rows, each its columns by name.</summary>
			public TableData ReadTable(BridgeResponse bridgeResponse) => new TableData { Rows = bridgeResponse.Rows() };
		}

		/// <summary>
		/// Sends the message; the caller is told when it starts and ends, and the handler gets the
		/// response on the main thread.
		/// </summary>
		public static void Send(RequestMessage message, Action<BridgeResponse> handler, IBridgeCaller caller, Action<BridgeResponse> errorHandler = null)
		{
			BridgeCaller.Execute(new BridgeRequest
			{
				RequestType = RequestType.Single,
				BridgeMethod = message.Command,
				MethodParameters = new List<object> { message.Database, message.Parameters },
				SingleRequest = new SingleRequest { Id = "1" },
				Delegate = caller,
				BridgeResponseHandler = response => UIKit.UIApplication.SharedApplication.BeginInvokeOnMainThread(() =>
					(errorHandler != null && response.Discriminator == BridgeResponseDiscriminator.Error ? errorHandler : handler)?.Invoke(response))
			});
		}

		/// <summary>A response's rows, each its columns by name; none when it failed.</summary>
		public static List<Dictionary<string, object>> Rows(this BridgeResponse bridgeResponse) =>
			bridgeResponse.Discriminator == BridgeResponseDiscriminator.Error ? new List<Dictionary<string, object>>()
				: (bridgeResponse.SingleResponse.Rows ?? new List<object>()).Select(row => ((JObject)row).ToObject<Dictionary<string, object>>()).ToList();

		/// <summary>The parameters with the pair added.</summary>
		public static Dictionary<string, string> Append(this Dictionary<string, string> parameters, KeyValuePair<string, string> pair)
		{
			parameters[pair.Key] = pair.Value;
			return parameters;
		}

		/// <summary>
		/// The model with the row's values, the last item being the columns' names: each value goes
		/// to the member its column names.
		/// </summary>
		public static T ConvertToModel<T>(this IEnumerable<object> values, T model)
		{
			var items = values.ToList();
			var names = (IList<string>)items.Last();
			for (int i = 0; i < names.Count && i < items.Count - 1; i++)
				typeof(T).GetProperty(names[i])?.SetValue(model, Convert.ChangeType(items[i], typeof(T).GetProperty(names[i]).PropertyType));
			return model;
		}

		extension(Dictionary<EvviVio.Enumeration.Setting, SettingValue> settings)
		{
			/// <summary>
			/// What a data controller's settings take a successful answer's status and message to be
			/// (BridgeResponse.Status).
			/// </summary>
			public string SUCCESS => Settings.SUCCESS;
		}

		extension(JObject session)
		{
			/// <summary>The database the query screen's session runs on.</summary>
			public string DatabaseName => session[BridgeSession.Key.DatabaseName.ToString()]?.ToString();

			/// <summary>What the session holds of its server (its connection properties).</summary>
			public object LoadData() => session.ToObject<DashBoard>();
		}
	}
}
