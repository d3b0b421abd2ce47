namespace EvviVio.Model
{
    /// <summary>
    /// A record of the local database (a colour, a bridge, a chart...): its values can be read by
    /// property name.
    /// </summary>
    public class DbRecord
    {
        /// <summary>The value of the named property; null when the record has none of that name.</summary>
        public object GetProperty(string name) => GetType().GetProperty(name)?.GetValue(this);
    }
}
