using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;

namespace BrideDex.Aura.Response {
	/// <summary>
	/// Describes one column of a Table: Name, display Header, Length, Type and Order travel as data
	/// members.
	/// </summary>
	[DataContract]
	public class Column {
		private string name;
		private string header;
		private int length;
		private string type;
		private int order;
		private string hide;

		[DataMember]
		public string Name
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{ }
		}

		[DataMember]
		public string Header
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{ }
		}

		[DataMember]
		public int Length
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{ }
		}

		[DataMember]
		public string Type
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{ }
		}

		[DataMember]
		public int Order
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{ }
		}

		/// <summary>
		/// Hide is a string rather than a bool, so the type does not fix its accepted values.
		/// </summary>
		[DataMember]
		public string Hide
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{ }
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public Column() {
		}
	}
}
