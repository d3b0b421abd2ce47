/*
 * Extends DataColumn with two values kept alongside the column: a Hide string and a Length
 * integer. Both are stored and returned exactly as given, with no checks. The constructors accept
 * different mixes of name, type, length and hide, and any value a constructor does not take keeps
 * its default.
 */
using System; using System.Data; using System.Runtime.CompilerServices;

namespace BrideDex.Aura.Instruments
{
    public class ExtendedDataColumn : DataColumn
    {
        private string hide;

        private int length;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ExtendedDataColumn() { }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ExtendedDataColumn(string name, string hide) : base(name) { this.hide = hide; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ExtendedDataColumn(string name, Type type, string hide) : base(name, type) { this.hide = hide; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ExtendedDataColumn(string name, int length) : base(name) { this.length = length; }

        /// <summary>
        /// Chains through the (name, length) constructor, which calls base(name), and then sets
        /// hide. The typed four-argument overload below chains the same way through (name, type,
        /// length).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ExtendedDataColumn(string name, int length, string hide) : this(name, length) { this.hide = hide; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ExtendedDataColumn(string name, Type type, int length) : base(name, type) { this.length = length; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ExtendedDataColumn(string name, Type type, int length, string hide) : this(name, type, length) { this.hide = hide; }

        public string Hide { [MethodImpl(MethodImplOptions.NoInlining)]
        get { return hide; } [MethodImpl(MethodImplOptions.NoInlining)]
        set { hide = value; } }
        public int Length { [MethodImpl(MethodImplOptions.NoInlining)]
        get { return length; } [MethodImpl(MethodImplOptions.NoInlining)]
        set { length = value; } }
    }
}
