using CoreGraphics;
using UIKit;

namespace ProgLib.Generic
{
	/// <summary>
	/// Writes an image out to a file.
	/// </summary>
	public class ExportViewController : UIViewController
	{
		private readonly UIImage image;
		private readonly string fileName;

		public ExportViewController(UIImage image, string fileName)
		{
			this.image = image;
			this.fileName = fileName;
		}

		/// <summary>
		/// A PDF file of one page, the image's size, with the image on it.
		/// </summary>
		public void SaveAsPdf()
		{
			var bounds = new CGRect(0, 0, image.Size.Width, image.Size.Height);
			UIGraphics.BeginPDFContext(fileName, bounds, null);
			UIGraphics.BeginPDFPage();
			image.Draw(bounds);
			UIGraphics.EndPDFContent();
		}
	}
}
