using System.Runtime.Serialization;

namespace BrideDex.Aura.Request {
  [DataContract]
  public class Sort {
    #region data
    // fields
    private bool ascending;
    private string column;
    private string header;
    #endregion

    #region properties
    //accessors
    [DataMember]
    public bool Ascending { set { ascending = value; } }
    [DataMember]
    public string Column { set { column = value; } }
    [DataMember]
    public string Header { set { header = value; } }
    #endregion
  }
}
