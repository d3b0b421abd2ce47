/*
 * One condition inside a Table: a column, a header, an operator, a value, an and/or link and SQL
 * text, all kept as strings.
 */
using System.Runtime.Serialization;

namespace BrideDex.Aura.Request {
  [DataContract]
  public class Filter  {
    #region data
    // fields
    private string andOr;
    private string column;
    private string header;
    private string _operator;
    private string sql;
    private string value;
    #endregion

    #region properties
    // accessors
    [DataMember]
    public string AndOr { get { return andOr; } set { andOr = value; } }
    [DataMember]
    public string Column { get { return column; } set { column = value; } }
    [DataMember]
    public string Header { get { return header; } set { header = value; } }
    /// <summary>
    /// The property is backed by _operator because operator is a C# keyword, but the serialized
    /// member still takes the property's name, Operator.
    /// </summary>
    [DataMember]
    public string Operator { get { return _operator; } set { _operator = value; } }
    [DataMember]
    public string SQL { get { return sql; } set { sql = value; } }
    /// <summary>
    /// this.value is needed here because the setter's implicit value parameter hides the field of
    /// the same name.
    /// </summary>
    [DataMember]
    public string Value { get { return this.value; } set { this.value = value; } }
    #endregion
  }
}
