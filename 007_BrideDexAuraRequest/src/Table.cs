using System.Runtime.Serialization;
using System.Collections.Generic;

namespace BrideDex.Aura.Request {
  /// <summary>
  /// One table of a Matrix: its page number, page size, filters and sorts.
  /// </summary>
  [DataContract]
  public class Table {
    #region data
    // fields
    private List<Filter> filters;
    private string name;
    private int page;
    private int pageSize;
    /// <summary>
    /// Left unset, this list stays null rather than empty.
    /// </summary>
    private List<Sort> sorts;
    #endregion

    #region properties
    // accessors
    [DataMember]
    public List<Filter> Filters { set { filters = value; } }
    [DataMember]
    public string Name { set { name = value; } }
    [DataMember]
    public int Page { set { page = value; } }
    [DataMember]
    public int PageSize { set { pageSize = value; } }
    [DataMember]
    public List<Sort> Sorts { set { sorts = value; } }
  }
  #endregion
}
