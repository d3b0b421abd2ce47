/*
 * Describes one table inside a Matrix request: its name, a page number and page size, and lists of
 * Filter and Sort entries, all serialized as data members.
 */
using System.Runtime.Serialization;
using System.Collections.Generic;

namespace BrideDex.Aura.Request {
  [DataContract]
  public class Table {
    #region data
    // fields
    private List<Filter> filters;
    private string name;
    private int page;
    private int pageSize;
    private List<Sort> sorts;
    #endregion

    #region properties
    // accessors
    [DataMember]
    public List<Filter> Filters { get { return filters; } set { filters = value; } }
    [DataMember]
    public string Name { get { return name; } set { name = value; } }
    [DataMember]
    public int Page { get { return page; } set { page = value; } }
    [DataMember]
    public int PageSize { get { return pageSize; } set { pageSize = value; } }
    [DataMember]
    public List<Sort> Sorts { get { return sorts; } set { sorts = value; } }
  }
  #endregion
}
