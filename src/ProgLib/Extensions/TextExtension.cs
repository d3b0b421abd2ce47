using System;
using System.Linq;
using Foundation;
using UIKit;

namespace ProgLib.Extensions
{
	/// <summary>
	/// A text's length without its blanks and its number of lines; a text view goes to a line.
	/// </summary>
	public static class TextExtension
	{
		/// <summary>Whether both texts are the same, case aside.</summary>
		public static bool EqualsIgnoreCase(this string text, string other)
		{
			return string.Equals(text, other, System.StringComparison.OrdinalIgnoreCase);
		}

		public static int LengthStripped(this string text)
		{
			return text?.Count(c => !char.IsWhiteSpace(c)) ?? 0;
		}

		/// <summary>Each run of spaces becomes one space.</summary>
		public static string ReplaceRepeatedSpace(this string text)
		{
			return System.Text.RegularExpressions.Regex.Replace(text, " {2,}", " ");
		}

		public static int NumberOfLines(this string text)
		{
			return text == null ? 0 : text.Split('\n').Length;
		}

		/// <summary>Puts the cursor at the start of the given line (from 0).</summary>
		public static void GoToRow(this UITextView textView, int row)
		{
			var lines = (textView.Text ?? string.Empty).Split('\n');
			var start = lines.Take(Math.Max(0, Math.Min(row, lines.Length))).Sum(l => l.Length + 1);
			textView.SelectedRange = new NSRange(Math.Min(start, textView.Text?.Length ?? 0), 0);
		}
	}
}
