/*
 * Table-menu popup for a grid screen. Its items depend on the grid's detail menu type and on the
 * data controller's parent type. Each item forwards to the content controller's matching touch
 * handler only when the grid's ActionSet allows it. Database items check Add, Edit and Delete;
 * table items check the Bridge flags and add Script. Cancel is added last.
 */
using EvviVio.Model.Gui;
using ProgLib.Controllers.Screen;
using ProgLib.Model;
using ProgLib.Session;

namespace ProgLib.Generic
{
	public class PopupPager : PopupMenu
	{
		/// <summary>
		/// The constructor reads the ActionSet and data controller from this, so the popup expects
		/// a grid screen.
		/// </summary>
		public GridScreenController GridScreenController => ScreenController as GridScreenController;

		public PopupPager(BaseScreenController screenController)
			: base(screenController)
		{
			// Read once here; the handlers test this object's flags when an item is chosen.
			var actionSet = GridScreenController.ActionSet;
			var dataController = GridScreenController.TableDataController;

			void DbAdd(PopupItem popupitem)
			{
				if (actionSet.Add)
					ScreenController.ContentViewController.AddTouched();
			}
			void DbEdit(PopupItem popupitem)
			{
				if (actionSet.Edit)
					ScreenController.ContentViewController.EditTouched();
			}
			void DbDelete(PopupItem popupitem)
			{
				if (actionSet.Delete)
					ScreenController.ContentViewController.DeleteTouched();
			}
			void TableAdd(PopupItem popupitem)
			{
				if (actionSet.BridgeAdd)
					ScreenController.ContentViewController.AddTouched();
			}
			void TableEdit(PopupItem popupitem)
			{
				if (actionSet.BridgeEdit)
					ScreenController.ContentViewController.EditTouched();
			}
			void TableDelete(PopupItem popupitem)
			{
				if (actionSet.BridgeDelete)
					ScreenController.ContentViewController.DeleteTouched();
			}
			void Script(PopupItem popupitem)
			{
				if (actionSet.BridgeScript)
					ScreenController.ContentViewController.ScriptTouched();
			}

			// On Plus, a database menu whose parent is a select-from gets the database items; a
			// null parent counts as not select-from.
			if (MetaSingleton.Instance.IsPlus 
				&& GridScreenController.DetailMenuType.IsDatabase
				&& (dataController.SelectedParentItem?.IsSelectFrom ?? false))
			{
				AddPopupItem("Add", "+Add13.png", DbAdd);
				AddPopupItem("Edit", "✎Edit2.png", DbEdit);
				AddPopupItem("Delete", "-Delete13.png", DbDelete);
			}
			else
			{
				// These are flag tests; Database is checked first, so a parent type carrying both
				// bits gets the database items.
				if ((DetailsGroupType.Database & dataController.CurrentParentType) > 0)
				{
					AddPopupItem("Add", "+Add13.png", DbAdd);
					AddPopupItem("Edit", "✎Edit2.png", DbEdit);
					AddPopupItem("Delete", "-Delete13.png", DbDelete);
				}
				else if ((DetailsGroupType.DatabaseTable & dataController.CurrentParentType) > 0)
				{
					AddPopupItem("Add", "+Add13.png", TableAdd);
					AddPopupItem("Edit", "✎Edit2.png", TableEdit);
					AddPopupItem("Delete", "-Delete13.png", TableDelete);
					AddPopupItem("Script", "33.png", Script);
				}
			}

			// Cancel is added in every branch, so a type matching neither branch shows only
			// Cancel.
			AddPopupItem("Cancel", null, (popupitem) =>
			{
				DismissPopup();
			});
		}
		
	}
}
