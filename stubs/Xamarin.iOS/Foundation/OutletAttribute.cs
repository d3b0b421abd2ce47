// Stand-in for Foundation.OutletAttribute (Xamarin.iOS): marks a property that a view from the
// controller's nib is connected to.
using System;

namespace Foundation
{
	[AttributeUsage (AttributeTargets.Property)]
	public class OutletAttribute : Attribute
	{
	}
}
