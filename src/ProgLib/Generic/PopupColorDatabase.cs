using ProgLib.Controllers.Data;
using ProgLib.Controllers.Screen;

namespace ProgLib.Generic
{
	/// <summary>
	/// Add forwards to the screen's toolbar add with no button. Cancel calls SetLayout
	/// on a data controller created with the menu.
	/// </summary>
	public class PopupColorDatabase : PopupMenu
	{
		public PopupColorDatabase(BaseScreenController screenController)
			: base(screenController)
		{
			var dataController = new ColorDataController();

			AddPopupItem("Add", "+Add13.png", (popupitem) =>
			{
                // The content's toolbar actions are its toolbar's delegate (ContentViewController
                // is its data controller, which is no ToolbarDelegate).
                (ScreenController.Toolbar.ToolbarDelegate as ToolbarDelegate).add(null);
			});

			AddPopupItem("Cancel", null, (popupitem) => {
				dataController.SetLayout();
			});
		}
	}
}
