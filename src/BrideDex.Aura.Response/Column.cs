/*
 * Describes one column of a response table: its name, header, length, type name, order value and
 * hide value. Table lists these in its Columns property, and the values are stored as given.
 */
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;

namespace BrideDex.Aura.Response {
	[DataContract]
	public class Column {
		private string name;
		private string header;
		/// <summary>
		/// Length is an unchecked integer, so zero or negative values pass through unchanged.
		/// </summary>
		private int length;
		private string type;
		private int order;
		/// <summary>
		/// Hide is a string, so it accepts any text or null, and nothing here turns it into a true
		/// or false value.
		/// </summary>
		private string hide;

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
		public string Header
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{ return header; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{ header = value; }
		}

		[DataMember]
		public int Length
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{ return length; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{ length = value; }
		}

		[DataMember]
		public string Type
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{ return type; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{ type = value; }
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
		public string Hide
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{ return hide; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{ hide = value; }
		}

		/// <summary>
		/// The empty constructor leaves every string null and every integer 0 until the setters are
		/// called.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public Column() {
		}
	}
}
