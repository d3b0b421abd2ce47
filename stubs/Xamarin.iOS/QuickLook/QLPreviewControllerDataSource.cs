// Stand-in for QuickLook.QLPreviewControllerDataSource (Xamarin.iOS): what a preview screen asks
// for its items.
using Foundation;

namespace QuickLook
{
	public abstract class QLPreviewControllerDataSource : NSObject
	{
		public abstract nint PreviewItemCount (QLPreviewController controller);

		public abstract QLPreviewItem GetPreviewItem (QLPreviewController controller, nint index);
	}
}
