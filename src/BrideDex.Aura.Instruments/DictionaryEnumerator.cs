/*
 * Presents an IDictionary<TKey,TValue> through the non-generic IDictionaryEnumerator interface by
 * wrapping the dictionary's own generic enumerator. Every member reads or advances that single
 * enumerator, and disposing the wrapper through Disposable also disposes it.
 */
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace BrideDex.Aura.Instruments
{
    public class DictionaryEnumerator<TKey, TValue> : Disposable, IDictionaryEnumerator
    {
        private readonly IEnumerator<KeyValuePair<TKey, TValue>> impl;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DictionaryEnumerator(IDictionary<TKey, TValue> dictionary)
        {
            // The dictionary must not be null. The enumerator is taken only once, here, so Key,
            // Value and Entry mean something only after MoveNext has returned true.
            impl = dictionary.GetEnumerator();
        }

        public object Key
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return impl.Current.Key; }
        }

        public object Value
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return impl.Current.Value; }
        }

        /// <summary>
        /// Returns the boxed KeyValuePair&lt;TKey,TValue&gt;, not a DictionaryEntry; a caller that
        /// needs a DictionaryEntry reads Entry.
        /// </summary>
        public object Current
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return impl.Current; }
        }

        public DictionaryEntry Entry
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return new DictionaryEntry(impl.Current.Key, impl.Current.Value); }
        }

        public bool MoveNext()
        {
            return impl.MoveNext();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Reset()
        {
            impl.Reset();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void DisposeManagedResources()
        {
            impl.Dispose();
            base.DisposeManagedResources();
        }
    }
}
