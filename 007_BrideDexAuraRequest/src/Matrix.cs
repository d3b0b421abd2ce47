using System.Runtime.Serialization;
using System.Collections.Generic;

namespace BrideDex.Aura.Request {
  /// <summary>
  /// Paged request over several tables; each Table also carries its own PageSize.
  /// </summary>
  public class Matrix : Base {
    #region data
    // fields
    private int pageSize;
    private List<Table> tables;
    #endregion

    #region properties / interface
    // accessors
    [DataMember]
    public int PageSize { set { pageSize = value; } }
    [DataMember]
    public List<Table> Tables { set { tables = value; } }
    #endregion
  }
}
