using ProgLib.Controllers.Data;
using ProgLib.Controllers.Screen;

namespace ProgLib.Generic
{
	/// <summary>
	/// Add forwards to the content controller's toolbar add with no button. Cancel calls SetLayout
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
                var toolDelegate = ScreenController.ContentViewController as ToolbarDelegate;
                toolDelegate.add(null);
			});

			AddPopupItem("Cancel", null, (popupitem) => {
				dataController.SetLayout();
			});
		}
	}
}
