using System;
using ProgLib.Model;
using EvviVio.Model.Database;
using EvviVio.Model.Messages;
using EvviVio.Model.Information;
using BrideDex.Aura;
using BrideDex.Aura.Response;
using BrideDex.Aura.Request;
using System.Net.Http;

namespace ProgLib.Bridge
{
	public static class BridgeExecute
	{
		#region Methods
		
		/// <summary>
		/// This method is async void, so callers cannot await it or catch exceptions raised after
		/// the first await.
		/// </summary>
		public static async void ExecuteAsync (string url, BridgeRequest bridgeRequest)
		{
			BridgeResponse resp = new BridgeResponse ();

			// isUsingSingle picks which request is used. If the chosen one is null, nothing is
			// sent.
			if (bridgeRequest.isUsingSingle ()) {
				if (bridgeRequest.Request != null) {								
					// The cast throws InvalidCastException unless Request is a Single.
					BrideDex.Aura.Request.Single single = (BrideDex.Aura.Request.Single)bridgeRequest.Request;
					
					// The dictionary, URL and parameters are copied onto the request before it
					// executes.
					single.CurrentDictionary = bridgeRequest.CurrentDictionary;
					single.Url = url;
					single.AddParameters (bridgeRequest.Parameters);
					
					BrideDex.Aura.Response.Single response = await BrideDex.Aura.Extesions.Bridge.ExecuteAsync (single);

					resp.Single = response;
				}
			} else {
				if (bridgeRequest.RequestMatrix != null) {
					BrideDex.Aura.Request.Matrix matrix = (BrideDex.Aura.Request.Matrix)bridgeRequest.RequestMatrix;
					
					matrix.CurrentDictionary = bridgeRequest.CurrentDictionary;
					matrix.Url = url;
					matrix.AddParameters (bridgeRequest.Parameters);
					
					BrideDex.Aura.Response.Matrix response = await BrideDex.Aura.Extesions.Bridge.ExecuteAsync (matrix);

					resp.Matrix = response;
				}		
			}
		}

		#endregion
	}
}
