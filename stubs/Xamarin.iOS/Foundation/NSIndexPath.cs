// Stand-in for Foundation.NSIndexPath (Xamarin.iOS): an item's place, its section and its index
// in that section.
namespace Foundation
{
	public class NSIndexPath : NSObject
	{
		NSIndexPath (nint item, nint section)
		{
			Item = item;
			Section = section;
		}

		public static NSIndexPath FromItemSection (nint item, nint section)
		{
			return new NSIndexPath (item, section);
		}

		public virtual nint Item { get; }

		public virtual nint Section { get; }
	}
}
