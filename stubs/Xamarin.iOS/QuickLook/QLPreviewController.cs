// Stand-in for QuickLook.QLPreviewController (Xamarin.iOS): the preview screen holds its data
// source and shows the item the source gives; nothing is drawn.
using UIKit;

namespace QuickLook
{
	public class QLPreviewController : UIViewController
	{
		public QLPreviewControllerDataSource DataSource { get; set; }

		/// <summary>The item shown: the data source's first item.</summary>
		public QLPreviewItem CurrentPreviewItem => DataSource?.PreviewItemCount (this) > 0 ? DataSource.GetPreviewItem (this, 0) : null;
	}
}
