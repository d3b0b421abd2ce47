using System.Runtime.Serialization;
using System.Collections.Generic;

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

    #endregion

    #region properties
    // accessors

    [DataMember]
    public string Id { set { id = value; } }
    [DataMember]
    public string Method { set { method = value; } }
    [DataMember]
    public List<object> Parameters { set { parameters = value; } }
    [DataMember]
    public string Type { set { type = value; } }
    #endregion
  } // Base
}
