namespace ProgLib.Enumerations
{
	/// <summary>
	/// The font the screens' titles are written in, and its large size.
	/// </summary>
	public static class Font
	{
		public const string Regular = ".SFUI-Regular";

		public static nfloat LargeSize => 20;
	}
}
