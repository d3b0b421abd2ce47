/*
 * Adds ExtendedDataColumn objects to a DataColumnCollection. Each overload passes its arguments to
 * the matching ExtendedDataColumn constructor and adds the new column. A name already in the
 * collection makes Add throw, as it would for any column.
 */
using System;
using System.Data;
using System.Runtime.CompilerServices;

namespace BrideDex.Aura.Instruments
{
    public static class DataTableExtension
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void AddExtendedColumn(this DataColumnCollection columns, string name, Type type, int length, string hide) { columns.Add(new ExtendedDataColumn(name, type, length, hide)); }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void AddExtendedColumn(this DataColumnCollection columns, string name, int length, string hide) { columns.Add(new ExtendedDataColumn(name, length, hide)); }

        /// <summary>
        /// An overload without a type leaves DataColumn's default type, string. Without a hide
        /// value, Hide stays null, and without a length, Length stays 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void AddExtendedColumn(this DataColumnCollection columns, string name, int length) { columns.Add(new ExtendedDataColumn(name, length)); }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void AddExtendedColumn(this DataColumnCollection columns, string name, string hide) { columns.Add(new ExtendedDataColumn(name, hide)); }
    }
}
