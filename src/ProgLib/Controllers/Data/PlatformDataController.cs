using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using EvviVio.Model.Bridges;
using NPOI.HSSF.UserModel;
using PdfSharp.Drawing;
using PdfSharp.Fonts;
using PdfSharp.Pdf;
using PdfSharp.Snippets.Font;
using ProgLib.Bridge;
using ProgLib.Enumeration;
using ProgLib.Generic;
using ProgLib.Instruments;
using ProgLib.Model;
using FileInfo = EvviVio.Model.Gui.FileInfo;

namespace ProgLib.Controllers.Data
{
	/// <summary>
	/// What a grid does on the device: its rows written as a file (CSV as text, XLS through NPOI,
	/// PDF through PDFsharp), files saved in the app's folder or sent to the server's, and work
	/// handed to the main thread.
	/// </summary>
	public class PlatformDataController
	{
		/// <summary>
		/// A set can be asked for again when it is a table of the server's.
		/// </summary>
		public bool TableRequestable(Parent viewing)
		{
			return viewing?.Data is Table;
		}

		/// <summary>
		/// The columns picked (selectedColumns, by name, in their order) of each row, under their
		/// headers, as comma-separated text; a value with a comma, a quote or a line break is quoted.
		/// </summary>
		public byte[] ExportAsCsvFileBytes(List<string> columnNames, List<string> columnHeaders, Parent viewing, bool isTable,
			List<List<string>> data, List<string> canonicalColumns, List<string> selectedColumns, string extension, string title, bool forMail)
		{
			static string Quote(string value) => value == null ? "" : value.IndexOfAny(new[] { ',', '"', '\n', '\r' }) < 0 ? value : "\"" + value.Replace("\"", "\"\"") + "\"";
			var text = new StringBuilder();
			foreach (var row in Table(columnNames, columnHeaders, data, selectedColumns))
				text.Append(string.Join(",", row.Select(Quote))).Append("\r\n");
			return Encoding.UTF8.GetBytes(text.ToString());
		}

		/// <summary>As the CSV, a sheet (named as the title) of an Excel workbook.</summary>
		public byte[] ExportAsXlsFileBytes(List<string> columnNames, List<string> columnHeaders, Parent viewing, bool isTable,
			List<List<string>> data, List<string> canonicalColumns, List<string> selectedColumns, string extension, string title, bool forMail)
		{
			var workbook = new HSSFWorkbook();
			var sheet = workbook.CreateSheet(string.IsNullOrEmpty(title) ? AppConstants.TABLE_TAG : title);
			var rows = Table(columnNames, columnHeaders, data, selectedColumns);
			for (int r = 0; r < rows.Count; r++)
			{
				var row = sheet.CreateRow(r);
				for (int c = 0; c < rows[r].Count; c++)
					row.CreateCell(c).SetCellValue(rows[r][c]);
			}
			using var stream = new MemoryStream();
			workbook.Write(stream);
			return stream.ToArray();
		}

		/// <summary>The rows as a table on A4 pages, under the title and the headers.</summary>
		public byte[] ExportAsPdfFileBytes(List<List<string>> data, List<string> columnNames, List<string> columnHeaders, Parent viewing, bool isTable,
			List<string> canonicalColumns, string extension, string title, bool forMail)
		{
			GlobalFontSettings.FontResolver ??= new FailsafeFontResolver();
			var rows = Table(columnNames, columnHeaders, data, columnNames);
			var document = new PdfDocument();
			document.Info.Title = title ?? AppConstants.TABLE_TAG;
			var font = new XFont("Arial", 9);
			XGraphics graphics = null;
			double y = 0, width = 0;
			for (int r = 0; r < rows.Count; r++)
			{
				if (graphics == null || y > document.Pages[^1].Height.Point - 40)
				{
					graphics?.Dispose();
					var page = document.AddPage();
					graphics = XGraphics.FromPdfPage(page);
					width = (page.Width.Point - 80) / Math.Max(1, rows[0].Count);
					y = 40;
					if (title != null)
					{
						graphics.DrawString(title, font, XBrushes.Black, 40, y);
						y += 18;
					}
				}
				for (int c = 0; c < rows[r].Count; c++)
					graphics.DrawString(rows[r][c] ?? "", font, XBrushes.Black, new XRect(40 + c * width, y, width, 14), XStringFormats.TopLeft);
				y += 14;
			}
			graphics?.Dispose();
			if (document.PageCount == 0)
				document.AddPage();
			using var stream = new MemoryStream();
			document.Save(stream);
			return stream.ToArray();
		}

		/// <summary>As above, of rows that are no set's (a record's properties).</summary>
		public byte[] ExportAsPdfFileBytes(List<List<string>> data, List<string> columnNames, List<string> columnHeaders, string extension, string title, bool forMail)
		{
			return ExportAsPdfFileBytes(data, columnNames, columnHeaders, null, false, columnNames, extension, title, forMail);
		}

		/// <summary>The headers, then each row, of the columns picked by name, in their order.</summary>
		static List<List<string>> Table(List<string> columnNames, List<string> columnHeaders, List<List<string>> data, List<string> selectedColumns)
		{
			var indexes = (selectedColumns ?? columnNames).Select(name => columnNames.IndexOf(name)).Where(i => i >= 0).ToList();
			var table = new List<List<string>> { indexes.Select(i => i < columnHeaders.Count ? columnHeaders[i] : columnNames[i]).ToList() };
			table.AddRange((data ?? new List<List<string>>()).Select(row => indexes.Select(i => i < row.Count ? row[i] : null).ToList()));
			return table;
		}

		/// <summary>
		/// Writes the content as the named file in that folder of the app's home folder (the
		/// name the file browser gave when none is given); done tells whether it was written.
		/// </summary>
		public bool SaveFileSystemFile(byte[] content, string path, string fileName, bool replace, Action<bool> done)
		{
			var folder = Path.Combine(FileManager.HomeDirectory.FullName, path ?? "");
			var file = Path.Combine(folder, string.IsNullOrEmpty(fileName) ? Path.GetFileName(UIController.SelectedFile) : fileName);
			bool written = replace || !File.Exists(file);
			if (written)
			{
				Directory.CreateDirectory(folder);
				File.WriteAllBytes(file, content);
			}
			done?.Invoke(written);
			return written;
		}

		/// <summary>
		/// Sends the selected content to the server's file manager (the bridge), as the file of
		/// fileInfo in its folder; success or failure is told once the bridge answers.
		/// </summary>
		public void UploadFile(FileInfo fileInfo, bool replace, Action<bool> success, Action<bool> failure, string tag = null)
		{
			BridgeCaller.Execute(new BridgeRequest(BridgeScreenFactory.ClassFileBrowser)
			{
				RequestType = RequestType.Single,
				BridgeMethod = BridgeScreenFactory.MethodUploadFile,
				MethodParameters = new List<object> { fileInfo.Path ?? "", fileInfo.FileName, Convert.ToBase64String(UIController.SelectedContent ?? new byte[0]), replace },
				SingleRequest = new SingleRequest { Id = "1" },
				BridgeResponseHandler = response =>
				{
					if (response.SingleResponse?.Success == true)
						success?.Invoke(true);
					else
					{
						UIController.StatusMessage = response.SingleResponse?.Message ?? response.Exception?.Message;
						failure?.Invoke(false);
					}
				}
			});
		}

		public void PassControlToMainThread(Action action, object state = null)
		{
			UIKit.UIApplication.SharedApplication.BeginInvokeOnMainThread(action);
		}

		/// <summary>The message, its blanks filled with the values ("{0}"), shown.</summary>
		public void NotifyUser(string message, params object[] values)
		{
			MessageHelper.ShowMessage(string.Format(message, values));
		}

		/// <summary>The request answers to the responder, for the set viewed.</summary>
		public void SetQueryVariables(Parent viewing, BridgeRequest worker, TableResponder responder)
		{
			worker.Parent = viewing;
			worker.BridgeResponseHandler = responder.Handle;
		}

		/// <summary>The path after the server's address, or the path itself.</summary>
		public string RelativeUrlFrom(string url)
		{
			return Uri.TryCreate(url, UriKind.Absolute, out var uri) ? uri.PathAndQuery : url;
		}

		/// <summary>The text with the environment's values in place of their %names%.</summary>
		public string PerformReplacements(string text)
		{
			return Environment.ExpandEnvironmentVariables(text);
		}
	}
}
