using System.Net.Http.Headers;
using Newtonsoft.Json;
using EvviVio.Model.JSon;
using ProgLib.Model;
using System.Net.Http;

namespace ProgLib.Bridge
{
	public static partial class JsonPost
	{
		/// <summary>
		/// POST that callers cannot await: the response, or the exception, reaches the request's
		/// delegate and handler. A non-success status is ignored and its body is never read.
		/// </summary>
		public async static void ExecuteAsync (string url, BridgeRequest bridgeRequest)
		{
			BridgeResponse resp = new BridgeResponse ();
			HttpClient client = new HttpClient ();

			client.DefaultRequestHeaders.Accept.Add (
				new MediaTypeWithQualityHeaderValue ("application/json"));

			BridgeCaller.Started (bridgeRequest);
			// The client and the response are disposed once the body has been handled.
			try {
				using (client)
				using (HttpResponseMessage response = await client.PostAsync(url, bridgeRequest.Request)) {
					if (response.IsSuccessStatusCode) {
						var jsonString = await response.Content.ReadAsStringAsync();
						var compiled = JsonConvert.DeserializeObject<ResponseCompile>(jsonString);
						resp.Single = compiled.ToSingle ();

						SetMatrix (resp, compiled);
					}
				}
			} catch (System.Exception exception) {
				resp.Exception = exception;
			}
			BridgeCaller.Completed (bridgeRequest, resp);
		}
	}
}
