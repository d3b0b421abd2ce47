using ProgLib.Interfaces;
using System;
using ProgLib.Model;
using EvviVio.Model.Database;
using EvviVio.Model.Messages;
using BrideDex.Aura.Response;
using BrideDex.Aura.Request;
using System.Net.Http;

namespace ProgLib.Bridge
{
	/// <summary>
	/// Static settings shared by every bridge call.
	/// </summary>
	public static class BridgeCaller
	{
		#region Fields

		private static string token;
		private static string appToken;
		private static string urlBridge;
		private static string urlBridgeMatrix;
		/// <summary>
		/// This default holds until TimeOut is assigned.
		/// </summary>
		private static int timeOut = 60;

		#endregion

		#region Properties

		public static string Token {
			set { token = value; }
		}

		public static string AppToken {
			set { appToken = value; }
		}

		public static string UrlBridge {
			set { urlBridge = value; }
		}

		public static string UrlBridgeMatrix {
			set { urlBridgeMatrix = value; }
		}

		public static int TimeOut {
			set { timeOut = value; }
		}

		#endregion

		#region Methods

		public static void SetBridgeUrl (EvviVio.Model.Database.Bridge bridge)
		{
			// Removes every "~" from the bridge URL. A null bridge or Url throws.
			UrlBridge = bridge.Url.Replace ("~", string.Empty);
		}

		public static void IsInDemo (IBridgeCaller bridgeCaller, Action<BridgeResponse> handler)
		{
			// Nothing is sent. The caller is wrapped in a response and the handler runs
			// synchronously.
			BridgeResponse taskResult = new BridgeResponse(bridgeCaller);

			handler(taskResult);
		}

		#endregion
	}
}
