using System; using System.Data; using System.Text; using System.Runtime.CompilerServices;

namespace BrideDex.Aura.Instruments
{
    /// <summary>
    /// Derives from DataColumn so it can sit in a DataColumnCollection and carry a length and hide
    /// setting.
    /// </summary>
    public class ExtendedDataColumn : DataColumn
    {
        /// <summary>
        /// Hide is kept as a string, not a bool.
        /// </summary>
        private string hide;

        private int length;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ExtendedDataColumn() { }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ExtendedDataColumn(string name, string hide) { }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ExtendedDataColumn(string name, Type type, string hide) { }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ExtendedDataColumn(string name, int length) { }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ExtendedDataColumn(string name, int length, string hide) { }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ExtendedDataColumn(string name, Type type, int length) { }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ExtendedDataColumn(string name, Type type, int length, string hide) { }

        /// <summary>
        /// Hide and Length are write-only. Their values can be read only inside this class.
        /// </summary>
        public string Hide { [MethodImpl(MethodImplOptions.NoInlining)]
        set { hide = value; } }
        public int Length { [MethodImpl(MethodImplOptions.NoInlining)]
        set { length = value; } }
    }
}
