using System.Collections.Generic;
using System.Linq;
using EvviVio.Model.Gui;

namespace ProgLib.Utility
{
	/// <summary>
	/// A combo field's choices: from its own list source (its select action, where it has no
	/// select list), or as a menu of its select list's items.
	/// </summary>
	public static class ModifierUtility
	{
		public static bool HasListSource(EntryField field)
		{
			return field.SelectAction != null && field.SelectList == null;
		}

		public static IEnumerable<PopupItem> GetPopupMenu(EntryField field)
		{
			return (field.SelectList ?? new List<object>()).Select(item => new PopupItem { Menu = field.SelectFormat?.Invoke(item) ?? item?.ToString() });
		}
	}
}
