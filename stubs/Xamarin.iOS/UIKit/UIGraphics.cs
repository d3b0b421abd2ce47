// Stand-in for UIKit.UIGraphics (Xamarin.iOS): the host's drawing, into an image or a PDF file.
// Nothing is drawn: an image context gives a blank image of its size, and a PDF context writes
// a PDF file of blank pages, one for each page begun, of the context's size.
using System.Collections.Generic;
using System.IO;
using System.Text;
using CoreGraphics;
using Foundation;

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

		/// <summary>Writes the PDF file: its catalog, its page tree and its pages.</summary>
		public static void EndPDFContent ()
		{
			var objects = new List<string> { "<< /Type /Catalog /Pages 2 0 R >>", null };
			var kids = new StringBuilder ();
			for (int page = 0; page < pdfPages; page++) {
				kids.Append ($"{objects.Count + 1} 0 R ");
				objects.Add ($"<< /Type /Page /Parent 2 0 R /MediaBox [0 0 {pdfBounds.Width:0.##} {pdfBounds.Height:0.##}] >>");
			}
			objects[1] = $"<< /Type /Pages /Kids [{kids}] /Count {pdfPages} >>";

			var pdf = new StringBuilder ("%PDF-1.4\n");
			var offsets = new List<int> ();
			for (int i = 0; i < objects.Count; i++) {
				offsets.Add (pdf.Length);
				pdf.Append ($"{i + 1} 0 obj\n{objects[i]}\nendobj\n");
			}
			int xref = pdf.Length;
			pdf.Append ($"xref\n0 {objects.Count + 1}\n0000000000 65535 f \n");
			offsets.ForEach (offset => pdf.Append ($"{offset:0000000000} 00000 n \n"));
			pdf.Append ($"trailer\n<< /Size {objects.Count + 1} /Root 1 0 R >>\nstartxref\n{xref}\n%%EOF\n");
			File.WriteAllText (pdfPath, pdf.ToString (), Encoding.ASCII);
			currentContext = null;
		}
	}
}
