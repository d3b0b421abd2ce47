// Stand-in for QuickLook.QLPreviewItem (Xamarin.iOS): an item to preview, its title and its URL.
using Foundation;

namespace QuickLook
{
	public abstract class QLPreviewItem : NSObject
	{
		public virtual string ItemTitle => null;

		public abstract NSUrl ItemUrl { get; }
	}
}
