namespace ProgLib.Utility
{
	/// <summary>
	/// The app's texts.
	/// </summary>
	public static class ApplicationHelper
	{
		public static class TextHelper
		{
			/// <summary>
			/// The app's text of that number. The numbered texts are the app's own and are not
			/// written out here, so no number has a text: the result is null.
			/// </summary>
			public static string GetByIndex(int index)
			{
				return null;
			}

			/// <summary>The text of that number, as GetByIndex gives it.</summary>
			public static string Format(int index)
			{
				return GetByIndex(index);
			}
		}
	}
}
