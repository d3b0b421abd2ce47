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

		/// <summary>A table view's row: the item.</summary>
		public virtual nint Row {
			get { return Item; }
		}

		public static NSIndexPath FromRowSection (nint row, nint section)
		{
			return new NSIndexPath (row, section);
		}

		/// <summary>The indexes from the section down: (section, row).</summary>
		public static NSIndexPath Create (params nint[] indexes)
		{
			return new NSIndexPath (indexes[1], indexes[0]);
		}
	}
}
