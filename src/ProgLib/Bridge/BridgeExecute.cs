/*
 * Runs one bridge request, single or matrix, through the BrideDex Aura library and reports the
 * result back through BridgeCaller. Started is signalled first. The request is then filled with
 * the dictionary, the URL, the parameters and the shared session, and awaited. The raw response
 * and its converted form are both stored on one BridgeResponse. Completed comes after the try, so
 * an exception raised by the call still reaches the delegate and the handler.
 */
using System;
using ProgLib.Model;
using EvviVio.Model.Bridges;

namespace ProgLib.Bridge
{
	public static class BridgeExecute
	{
		#region Methods
		
		/// <summary>
		/// This method is async void, so callers cannot await it: the response, or the exception
		/// it ends with, reaches the request's delegate and handler.
		/// </summary>
		public static async void ExecuteAsync (string url, BridgeRequest bridgeRequest)
		{
			// Created before the try so that the catch and Completed both see the same object.
			BridgeResponse resp = new BridgeResponse ();

			BridgeCaller.Started (bridgeRequest);
			try {
				if (bridgeRequest.isUsingSingle ()) {
					// If the slot for the request's kind is null, nothing is sent and Completed
					// gets an empty response.
					if (bridgeRequest.Request != null) {								
						// A Request that is not a Single throws InvalidCastException here, and the
						// catch stores that as resp.Exception.
						BrideDex.Aura.Request.Single single = (BrideDex.Aura.Request.Single)bridgeRequest.Request;
						
						single.CurrentDictionary = bridgeRequest.CurrentDictionary;
						single.Url = url;
						single.AddParameters (bridgeRequest.Parameters);
						BridgeCaller.SetSession (single);
						
						BrideDex.Aura.Response.Single response = await BrideDex.Aura.Extesions.Bridge.ExecuteAsync (single);

						resp.Single = response;
						// The raw response stays in Single, and its SingleResponse form from
						// JsonPost.ToForm sits beside it.
						resp.SingleResponse = JsonPost.ToForm<SingleResponse> (response);
					}
				} else {
					if (bridgeRequest.RequestMatrix != null) {
						BrideDex.Aura.Request.Matrix matrix = bridgeRequest.RequestMatrix;
						
						matrix.CurrentDictionary = bridgeRequest.CurrentDictionary;
						matrix.Url = url;
						matrix.AddParameters (bridgeRequest.Parameters);
						BridgeCaller.SetSession (matrix);
						
						BrideDex.Aura.Response.Matrix response = await BrideDex.Aura.Extesions.Bridge.ExecuteAsync (matrix);

						resp.Matrix = response;
						resp.MatrixResponse = JsonPost.ToForm<MatrixResponse> (response);
					}		
				}
			} catch (Exception exception) {
				resp.Exception = exception;
			}
			BridgeCaller.Completed (bridgeRequest, resp);
		}

		#endregion
	}
}
