/*
 * Defines serializable response shapes. A Matrix carries a list of Tables. Each Table pairs Column
 * descriptions with Rows of RowColumn cells, plus paging numbers. Single carries loose row
 * objects, and MatrixDataSet wraps an ADO.NET DataSet. The classes only hold data and compute
 * nothing, and every list field starts null until a caller assigns it.
 */
using System.Collections.Generic;
using System.Data;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;

namespace BrideDex.Aura.Response {
	public class Matrix : Base {
		/// <summary>
		/// Stays null after construction, so callers must assign Tables before adding to it.
		/// </summary>
		private List<Table> tables;

		/// <summary>
		/// Every accessor and constructor in these classes is marked NoInlining, so the JIT keeps
		/// each one as a separate method call.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public Matrix() {
		}

		[DataMember]
		public List<Table> Tables
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{ return tables; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{ tables = value; }
		}
	}

	public class MatrixDataSet : Base {
		/// <summary>
		/// Only a setter exists, so the DataSet assigned through Result is held here and no member
		/// of this class reads it back.
		/// </summary>
		private DataSet result;

		public DataSet Result
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{ result = value; }
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public MatrixDataSet() {
		}
	}

	[DataContract]
	public class Row {
		/// <summary>
		/// A plain integer with no range check, which defaults to 0 when never set.
		/// </summary>
		private int order;
		/// <summary>
		/// Holds the cells of this row, where each RowColumn pairs an integer column number with
		/// its value.
		/// </summary>
		private List<RowColumn> columns;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public Row() {
		}

		[DataMember]
		public int Order
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{ return order; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{ order = value; }
		}

		[DataMember]
		public List<RowColumn> Columns
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{ return columns; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{ columns = value; }
		}
	}

	[DataContract]
	public class RowColumn {
		private int column;
		/// <summary>
		/// Typed as object so a cell can hold any value; the field shares the name of the setter's
		/// implicit parameter, which is why the accessors write this.value.
		/// </summary>
		private object value;

		[DataMember]
		public int Column
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{ return column; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{ column = value; }
		}

		[DataMember]
		public object Value
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{ return this.value; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{ this.value = value; }
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public RowColumn() {
		}
	}

	[DataContract]
	public class Single : Base {
		/// <summary>
		/// Rows are untyped objects here, unlike Table, which uses Row with numbered cells.
		/// </summary>
		private List<object> rows;

		[DataMember]
		public List<object> Rows
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{ return rows; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{ rows = value; }
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public Single() {
		}
	}

	[DataContract]
	public class Table {
		private string name;
		/// <summary>
		/// Describes the table's columns, kept apart from the cell values held in Rows.
		/// </summary>
		private List<Column> columns;
		private List<Row> rows;
		/// <summary>
		/// CurrentPage and TotalPages are stored as given; nothing here keeps CurrentPage within
		/// TotalPages or checks how many Rows a page holds.
		/// </summary>
		private int currentPage;
		private int totalPages;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public Table() {
		}

		[DataMember]
		public string Name
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{ return name; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{ name = value; }
		}

		[DataMember]
		public List<Column> Columns
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{ return columns; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{ columns = value; }
		}

		[DataMember]
		public List<Row> Rows
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{ return rows; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{ rows = value; }
		}
		[DataMember]
		public int CurrentPage
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{ return currentPage; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{ currentPage = value; }
		}

		[DataMember]
		public int TotalPages
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{ return totalPages; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{ totalPages = value; }
		}
	}
}
