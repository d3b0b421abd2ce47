using System;
using System.Net.Http;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace BrideDex.Aura.Extesions {
  /// <summary>
  /// Sends a request to the bridge at its Url and reads the bridge's answer in the matching
  /// response form. An unreachable bridge, a time-out or an error status throws.
  /// </summary>
  public static class Bridge {
    #region methods
    public static Task<Response.Single> ExecuteAsync(Request.Single request) {
      return PostAsync<Response.Single>(request);
    }

    public static Task<Response.Matrix> ExecuteAsync(Request.Matrix request) {
      return PostAsync<Response.Matrix>(request);
    }

    static async Task<T> PostAsync<T>(Request.Base request) {
      using (var client = new HttpClient { Timeout = TimeSpan.FromSeconds(request.TimeOut) })
      using (HttpResponseMessage response = await client.PostAsync(request.Url, request)) {
        response.EnsureSuccessStatusCode();
        return JsonConvert.DeserializeObject<T>(await response.Content.ReadAsStringAsync());
      }
    }
    #endregion
  }
}
