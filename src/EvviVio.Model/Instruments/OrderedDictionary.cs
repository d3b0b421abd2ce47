namespace EvviVio.Instruments
{
    /// <summary>
    /// A dictionary that keeps its entries in the order they were added.
    /// </summary>
    public class OrderedDictionary<TKey, TValue> : System.Collections.Generic.OrderedDictionary<TKey, TValue>
    {
        /// <summary>The keys in their order, each at its index.</summary>
        public new System.Collections.Generic.IList<TKey> Keys => base.Keys;

        /// <summary>
        /// The value under the key, or the type's default when there is none.
        /// </summary>
        public TValue GetByKey(TKey key)
        {
            return TryGetValue(key, out TValue value) ? value : default;
        }
    }
}
