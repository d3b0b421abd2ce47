namespace ProgLib.Enumerations
{
	/// <summary>
	/// What a file browser is opened for: to open a file, or to save one.
	/// </summary>
	public enum FileBrowserType
	{
		Open,
		Save
	}
}
