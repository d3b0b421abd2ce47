using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using EvviVio.Model.Bridges;
using EvviVio.Model.Details;
using Newtonsoft.Json.Linq;
using ProgLib.Bridge;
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

	/// <summary>The bridge methods a server kind's message names.</summary>
	public static class Command
	{
		public const string LoadServers = nameof(LoadServers);
		public const string LoadActive = nameof(LoadActive);
		public const string ExecuteQuery = nameof(ExecuteQuery);
		public const string ExecuteScript = nameof(ExecuteScript);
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
			/// <summary>The caller's message; a caller has one, made on first use.</summary>
			public RequestMessage Message
			{
				get => messages.GetValue(caller, _ => new RequestMessage());
				set => messages.AddOrUpdate(caller, value);
			}

			/// <summary>
			/// Sends the message; the screen (else the caller) is told when it starts and ends. A
			/// failed response goes to the error handler where there is one, else to the handler.
			/// </summary>
			public void Apply(Action<BridgeResponse> handler, IBridgeCaller screen = null, Action<BridgeResponse> errorHandler = null)
			{
				var message = caller.Message;
				BridgeCaller.Execute(new BridgeRequest
				{
					RequestType = RequestType.Single,
					BridgeMethod = message.Command,
					MethodParameters = new List<object> { message.Database, message.Parameters },
					SingleRequest = new SingleRequest { Id = "1" },
					Delegate = screen ?? caller,
					BridgeResponseHandler = response =>
						(errorHandler != null && response.Discriminator == BridgeResponseDiscriminator.Error ? errorHandler : handler)?.Invoke(response)
				});
			}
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
