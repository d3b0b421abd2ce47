/*
 * Lists the grid data controller's Table items by name. Choosing a disabled item alerts that a
 * definition must be created first. Choosing an enabled one asks the content controller to rebuild
 * and then selects that table.
 */
using EvviVio.Model.Gui;
using ProgLib.Controllers.Screen;
using ProgLib.Helpers;
using System.Linq;
using UIKit;
using BrideDex.MacrosLib;

namespace ProgLib.Generic
{
	public class PopupTable : PopupMenu
	{
		public GridScreenController GridScreenController => ScreenController as GridScreenController;

		/// <summary>
		/// The grid's tables are its items, by name; the one chosen, where it is enabled, is selected.
		/// </summary>
		public PopupTable(BaseScreenController screenController)
			: base(screenController)
		{
			var dataController = GridScreenController.TableDataController;
			foreach (var table in dataController.Collection.OfType<EvviVio.Model.Bridges.Table>())
				AddPopupItem(table.Name, null, item =>
				{
					GotoTable(item);
					// GotoTable runs before the selection changes; a null IsEnabled counts as
					// enabled. Tables sharing a name give one item, bound to the first.
					if (item.IsEnabled is not false)
						dataController.SelectedIndex = dataController.Collection.IndexOf(table);
				});
		}

		void GotoTable(PopupItem popupItem)
		{
			if (popupItem.IsEnabled is false)
			{
				PlatformClient.Instance.ShowAlert(Utilities.UILocalize("CreateTable.CreateDefinition"), UIAlertControllerStyle.ActionSheet);
				return;
			}

            ScreenController.ContentViewController.ReconstructTouched();
		}
	}
}
