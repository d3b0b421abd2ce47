// Stand-in for UIKit.UIGraphics (Xamarin.iOS): the host's drawing, into an image or a PDF file.
// Nothing is drawn: an image context gives a blank image of its size, and a PDF context writes
// a PDF file (through PDFsharp) of blank pages, one for each page begun, of the context's size.
using CoreGraphics;
using Foundation;
using PdfSharp.Drawing;
using PdfSharp.Pdf;

namespace UIKit
{
	public static class UIGraphics
	{
		static CGContext currentContext;
		static CGSize imageSize;
		static string pdfPath;
		static CGRect pdfBounds;
		static int pdfPages;

		public static CGContext GetCurrentContext ()
		{
			return currentContext;
		}

		public static void BeginImageContext (CGSize size)
		{
			imageSize = size;
			currentContext = new CGContext ();
		}

		public static UIImage GetImageFromCurrentImageContext ()
		{
			return currentContext == null ? null : new UIImage { Size = imageSize };
		}

		public static void EndImageContext ()
		{
			currentContext = null;
		}

		public static void BeginPDFContext (string path, CGRect bounds, NSDictionary documentInfo)
		{
			pdfPath = path;
			pdfBounds = bounds;
			pdfPages = 0;
			currentContext = new CGContext ();
		}

		public static void BeginPDFPage ()
		{
			pdfPages++;
		}

		/// <summary>Writes the PDF file: its pages, blank, of the context's size.</summary>
		public static void EndPDFContent ()
		{
			using (var document = new PdfDocument ()) {
				for (int page = 0; page < pdfPages; page++) {
					PdfPage pdfPage = document.AddPage ();
					pdfPage.Width = XUnit.FromPoint (pdfBounds.Width);
					pdfPage.Height = XUnit.FromPoint (pdfBounds.Height);
				}
				document.Save (pdfPath);
			}
			currentContext = null;
		}
	}
}
