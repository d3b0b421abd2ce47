using System;
using System.Collections.Concurrent;
using System.IO;

namespace BrideDexLib.Utils
{
	/// <summary>
	/// Texts as the export reads them.
	/// </summary>
	public static class StringUtil
	{
		public static bool IsNullOrEmpty(string text) => string.IsNullOrEmpty(text);

		public static bool IsNotNullOrEmpty(string text) => !string.IsNullOrEmpty(text);

		public static bool EqualsIgnoreCase(string a, string b) => string.Equals(a, b, StringComparison.OrdinalIgnoreCase);

		/// <summary>The text, or the other when it is null or empty.</summary>
		public static string IsNull(string text, string other) => string.IsNullOrEmpty(text) ? other : text;

		/// <summary>A path's file name, without its folder.</summary>
		public static string GetName(string path) => Path.GetFileName(path);

		public static string Format(string format, params object[] values) => string.Format(format, values);

		/// <summary>The text in angle brackets: "&lt;text&gt;".</summary>
		public static string AngleBracket(string text) => "<" + text + ">";
	}

	/// <summary>
	/// Values the app keeps by name while it runs.
	/// </summary>
	public static class KeyValueStore
	{
		private static readonly ConcurrentDictionary<string, string> values = new ConcurrentDictionary<string, string>();

		public static void Set(string key, string value) => values[key] = value;

		public static string Get(string key) => values.TryGetValue(key, out var value) ? value : null;
	}
}
