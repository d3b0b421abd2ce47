using EvviVio.Messages;

namespace ProgLib.Helpers
{
	public static class TranslationHelper
	{
		/// <summary>
		/// The text in the app's language: the resource of that name in EvviVio.Messages, or the
		/// text itself when there is none.
		/// </summary>
		public static string GetString(string text)
		{
			return (text == null ? null : Resources.ResourceManager.GetString(text)) ?? text;
		}
	}
}
