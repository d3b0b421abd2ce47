using Foundation;
using UIKit;
using EvviVio.Messages;
using ProgLib.Instruments;

namespace BrideDex.MacrosLib
{
	public static class Utilities
	{
		/// <summary>
		/// The place of a text input's position as a range of no length: its offset from the start
		/// of the text, which the position keeps under the key "offset".
		/// </summary>
		public static NSRange NSRange(UITextPosition position)
		{
			return new NSRange(((NSNumber)position.ValueForKey(new NSString("offset"))).NIntValue, 0);
		}

		/// <summary>
		/// The text of a key such as "Column.Name": the resource named by its last part ("name"),
		/// else the key itself.
		/// </summary>
		public static string UILocalize(string key)
		{
			var name = key.Substring(key.LastIndexOf('.') + 1);
			return Resources.ResourceManager.GetString(char.ToLowerInvariant(name[0]) + name.Substring(1)) ?? key;
		}

		/// <summary>
		/// Tells that what was asked is not available on this screen.
		/// </summary>
		public static void NotAvailableMessage()
		{
			MessageHelper.ShowMessage(UILocalize("Common.NotAvailable"));
		}
	}
}
