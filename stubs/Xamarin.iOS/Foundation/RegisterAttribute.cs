// Stand-in for Foundation.RegisterAttribute (Xamarin.iOS): the name a class is known by to the
// host; UIApplication.Main finds the application delegate by it.
using System;

namespace Foundation
{
	[AttributeUsage (AttributeTargets.Class)]
	public class RegisterAttribute : Attribute
	{
		public RegisterAttribute (string name)
		{
			Name = name;
		}

		public string Name { get; set; }
	}
}
