using System.Runtime.Serialization;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text;
using Newtonsoft.Json;

namespace BrideDex.Aura.Request {
  /// <summary>
  /// Abstract; a request is sent as Single or Matrix, which share these members.
  /// </summary>
  [DataContract]
  public abstract class Base {
    #region data
    // fields

    private string id;
    private string method;
    /// <summary>
    /// Elements are typed object, so their runtime types must be known to the serializer.
    /// </summary>
    private List<object> parameters;
    private string type;
    // where and how the request is sent; these do not travel as data members
    private string url;
    private Dictionary<string, object> currentDictionary;
    private string token;
    private string appToken;
    private int timeOut;

    #endregion

    #region properties
    // accessors

    [DataMember]
    public string Id { get { return id; } set { id = value; } }
    [DataMember]
    public string Method { get { return method; } set { method = value; } }
    [DataMember]
    public List<object> Parameters { get { return parameters; } set { parameters = value; } }
    [DataMember]
    public string Type { get { return type; } set { type = value; } }
    public string Url { get { return url; } set { url = value; } }
    public Dictionary<string, object> CurrentDictionary { set { currentDictionary = value; } }
    public string Token { set { token = value; } }
    public string AppToken { set { appToken = value; } }
    /// <summary>
    /// Seconds the sender waits for the bridge's answer.
    /// </summary>
    public int TimeOut { get { return timeOut; } set { timeOut = value; } }
    #endregion

    #region methods
    /// <summary>
    /// Appends the values after the parameters the request already holds; the list given
    /// before is left as it was.
    /// </summary>
    public void AddParameters(List<object> values) {
      parameters = (parameters ?? new List<object>()).Concat(values ?? new List<object>()).ToList();
    }

    /// <summary>
    /// The request as the bridge reads it: its data members as JSON, with the token and the app
    /// token as headers.
    /// </summary>
    public static implicit operator HttpContent(Base request) {
      var content = new StringContent(JsonConvert.SerializeObject(request), Encoding.UTF8, "application/json");
      content.Headers.TryAddWithoutValidation("Token", request.token);
      content.Headers.TryAddWithoutValidation("AppToken", request.appToken);
      return content;
    }
    #endregion
  } // Base
}
