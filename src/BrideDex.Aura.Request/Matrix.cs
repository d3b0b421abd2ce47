/*
 * Adds a page size and a list of Table entries to the base request, so one request carries several
 * tables, each with its own paging.
 */
using System.Runtime.Serialization;
using System.Collections.Generic;

namespace BrideDex.Aura.Request {
  public class Matrix : Base {
    #region data
    // fields
    private int pageSize;
    private List<Table> tables;
    #endregion

    #region properties / interface
    // accessors
    [DataMember]
    public int PageSize { get { return pageSize; } set { pageSize = value; } }
    [DataMember]
    public List<Table> Tables { get { return tables; } set { tables = value; } }
    #endregion
  }
}
