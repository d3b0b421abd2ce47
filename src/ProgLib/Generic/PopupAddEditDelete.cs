using EvviVio.Model.Gui;
using ProgLib.Controllers.Screen;

namespace ProgLib.Generic
{
	public class PopupAddEditDelete : PopupMenu
	{
		public PopupAddEditDelete(BaseScreenController screenController)
			: base(screenController)
		{
			AddPopupItem("Add", "+Add13.png", itemAdd_Action);
			AddPopupItem("Edit", "✎Edit2.png", itemEdit_Action);
			AddPopupItem("Delete", "-Delete13.png", itemDel_Action);
		}

		/// <summary>
		/// The choice has closed the popup (VerticalMenuDataSource); Edit and Delete dismiss it
		/// again after acting on the row.
		/// </summary>
		void itemAdd_Action(PopupItem popupitem)
		{ 
			ScreenController.ContentViewController.AddRow();
		}

		void itemEdit_Action(PopupItem popupitem)
		{
			ScreenController.ContentViewController.EditRow();
			DismissPopup();
		}

		void itemDel_Action(PopupItem popupitem)
		{ 
			ScreenController.ContentViewController.DeleteRow();
			DismissPopup();
		}
	}
}
