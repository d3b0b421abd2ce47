using System.IO;
using ProgLib.Instruments;

namespace ProgLib.Generic
{
	/// <summary>
	/// Names of the app's files.
	/// </summary>
	public static class FilePath
	{
		/// <summary>
		/// A name without a folder is a file of FileManager's home folder: fileName becomes its full
		/// path. True when that file is there.
		/// </summary>
		public static bool TryExpand(string fileName, ref string expanded)
		{
			if (string.IsNullOrEmpty(fileName))
				return false;
			expanded = Path.IsPathRooted(fileName) ? fileName : Path.Combine(FileManager.HomeDirectory.FullName, fileName);
			return File.Exists(expanded);
		}
	}
}
