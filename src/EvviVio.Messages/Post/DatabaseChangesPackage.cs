using System.Collections.Generic;
using EvviVio.Enumeration;

namespace EvviVio.Messages
{
    /// <summary>
    /// Changes to records of the local database, by kind of record, to be applied to it.
    /// </summary>
    public class DatabaseChangesPackage
    {
        public List<DatabaseChangeBase<Interfaces.IKeyIndexed>> Bridges { get; set; }
    }

    /// <summary>
    /// One change: the record and what is done to it.
    /// </summary>
    public class DatabaseChangeBase<T>
    {
        public T Data { get; set; }
        public ProgEvent ProgEvent { get; set; }
    }
}
