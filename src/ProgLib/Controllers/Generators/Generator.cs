using System.Text.RegularExpressions;
using SmartFormat;

namespace ProgLib.Controllers.Generators
{
	/// <summary>
	/// String helpers for the SQL generators.
	/// </summary>
	public static class Generator
	{
		/// <summary>
		/// Puts the alias placeholder after AS in square brackets: "INSERTED.{0} AS {0}" becomes
		/// "INSERTED.{0} AS [{0}]".
		/// </summary>
		public static string BracketAliases (this string format)
		{
			return Regex.Replace (format, @"AS (\{\w+\})", "AS [$1]");
		}

		/// <summary>
		/// Fills the placeholders through SmartFormat: "{0}" takes the values by position, and
		/// "{Name}" the like-named property of one object. A text without placeholders is a
		/// prefix, so "@".Vars ("RID") gives "@RID".
		/// </summary>
		public static string Vars (this string format, params object[] args)
		{
			if (!format.Contains ("{"))
				return format + string.Concat (args);

			return Smart.Format (format, args);
		}
	}
}
