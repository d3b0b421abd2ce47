/*
 * Pairs a Guid with a 22-character URL-safe text form. Each constructor takes one form and
 * computes the other. The Guid and Value setters each change one field alone, so the two forms
 * match only when set through a constructor.
 */
using System;
using System.Runtime.CompilerServices;

namespace BrideDex.Aura.Instruments
{
    public struct ShortGuid
    {
        public static readonly ShortGuid Empty;

        private Guid guid;

        private string value;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ShortGuid(string value) : this()
        {
            // The 22 characters are the guid's base64 with '/' and '+' made URL-safe and the "=="
            // padding dropped.
            this.value = value;
            guid = new Guid(Convert.FromBase64String(value.Replace('_', '/').Replace('-', '+') + "=="));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ShortGuid(Guid guid) : this()
        {
            this.guid = guid;
            // A 16-byte guid encodes to 24 base64 characters, and the last two are padding, so the
            // first 22 keep all the data.
            value = Convert.ToBase64String(guid.ToByteArray()).Replace('/', '_').Replace('+', '-').Substring(0, 22);
        }

        public Guid Guid
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return guid; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { guid = value; }
        }

        public string Value
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return value; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this.value = value; }
        }

        /// <summary>
        /// Empty is built from Guid.Empty, so it carries a text value, unlike default(ShortGuid),
        /// whose Value is null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static ShortGuid() { Empty = new ShortGuid(Guid.Empty); }
    }
}
