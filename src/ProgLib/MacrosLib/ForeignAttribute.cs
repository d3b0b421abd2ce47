using System;

namespace BrideDex.MacrosLib
{
	/// <summary>
	/// Marks a member of a generated screen: its kind for the generator ("#HEADER", "#OUTLET"...),
	/// or that the generator leaves it alone.
	/// </summary>
	[AttributeUsage(AttributeTargets.All)]
	public class ForeignAttribute : Attribute
	{
		public string kind;

		public bool ignore;
	}
}
