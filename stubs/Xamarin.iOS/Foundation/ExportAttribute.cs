// Stand-in for Foundation.ExportAttribute (Xamarin.iOS): the selector by which the host calls a
// method, as a delegate's: a text field calls its delegate's "textFieldDidBeginEditing:" this way.
using System;

namespace Foundation
{
	[AttributeUsage (AttributeTargets.Method | AttributeTargets.Constructor)]
	public class ExportAttribute : Attribute
	{
		public ExportAttribute (string selector)
		{
			Selector = selector;
		}

		public string Selector { get; set; }
	}
}
