/*
 * Holds the outcome that every bridge response carries: whether it succeeded, its message and its
 * id, each a data member backed by a plain field.
 */
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;

namespace BrideDex.Aura.Response {
	/// <summary>
	/// Shared outcome for every response; the protected constructor means only derived response
	/// types are created.
	/// </summary>
	[DataContract]
	public abstract class Base {
		/// <summary>
		/// Stays false when an answer carries no success value, since a bool field starts false.
		/// </summary>
		private bool success;
		/// <summary>
		/// Null until it is set or read from an answer that has one.
		/// </summary>
		private string message;
		private string id;

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected Base() {
		}

		[DataMember]
		public bool Success
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{ return success; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{ success = value; }
		}

		[DataMember]
		public string Message
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{ return message; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{ message = value; }
		}

		[DataMember]
		public string Id
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{ return id; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{ id = value; }
		}
	}
}
