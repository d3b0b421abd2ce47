/*
 * Holds one sort instruction as a serializable data contract: an ascending flag plus column and
 * header strings, each stored unchecked in its private field.
 */
using System.Runtime.Serialization;

namespace BrideDex.Aura.Request {
  /// <summary>
  /// Under DataContract, only members marked DataMember get serialized.
  /// </summary>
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
    public bool Ascending { get { return ascending; } set { ascending = value; } }
    [DataMember]
    public string Column { get { return column; } set { column = value; } }
    [DataMember]
    public string Header { get { return header; } set { header = value; } }
    #endregion
  }
}
