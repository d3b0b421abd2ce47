using ProgLib.Interfaces;
using System;
using ProgLib.Model;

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
			get { return token; }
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

		/// <summary>
		/// Sends the request to the bridge URL of its kind, single or matrix. The response comes
		/// back to the request's delegate and handler.
		/// </summary>
		public static void Execute (BridgeRequest bridgeRequest)
		{
			BridgeExecute.ExecuteAsync (bridgeRequest.isUsingSingle () ? urlBridge : urlBridgeMatrix, bridgeRequest);
		}

		/// <summary>
		/// Gives a request the token, app token and time-out that every bridge call shares.
		/// </summary>
		internal static void SetSession (BrideDex.Aura.Request.Base request)
		{
			request.Token = token;
			request.AppToken = appToken;
			request.TimeOut = timeOut;
		}

		internal static void Started (BridgeRequest bridgeRequest)
		{
			bridgeRequest.Delegate?.RequestStarted (bridgeRequest);
		}

		/// <summary>
		/// Hands the response, or the exception it holds, to the request's delegate and then to
		/// its handler.
		/// </summary>
		internal static void Completed (BridgeRequest bridgeRequest, BridgeResponse bridgeResponse)
		{
			bridgeResponse.BridgeRequest = bridgeRequest;
			bridgeRequest.Delegate?.RequestCompleted (bridgeResponse);
			bridgeRequest.BridgeResponseHandler?.Invoke (bridgeResponse);
		}

		#endregion
	}
}
