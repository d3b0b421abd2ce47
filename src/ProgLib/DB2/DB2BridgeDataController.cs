/*
 * Drives a DB2 table grid and the popups opened from it. Script closes the grid on a worker
 * thread, runs the query, and shows the result in a script table popup on the main thread. Add
 * opens a table-design screen in a popover. Delete calls the bridge, stores the response, removes
 * the selected table and picks a new selection. The toolbar buttons open popup menus, and a
 * disclosure tap opens the table in a new DB2 detail screen.
 */
using System.Linq;
using System.Threading.Tasks;
using EvviVio.Model.Gui;
using ProgLib.Bridge;
using ProgLib.Controllers.Screen;
using ProgLib.Generic;
using ProgLib.Helpers;
using ProgLib.Model;
using ProgLib.Session;
using ProgLib.Controllers.Data;
using UIKit;
using BrideDex.MacrosLib;
using ProgLib.Enumeration;

namespace ProgLib.DB2
{
	public class DB2BridgeDataController : TableDataController
	{
		/// <summary>
		/// The screen must be a GridScreenController. It is closed on a worker thread before the
		/// query starts, and the response is handled on the main thread.
		/// </summary>
		public override void ScriptTouched()
			=> Task.Factory?.StartNew(
				() =>
				{
					((GridScreenController)ScreenController).Close();

					// The inner query task is returned so that Unwrap yields that task itself. The
					// main-thread continuation then waits for the query to finish, not only for
					// the lambda that started it.
					return ExecuteQueryAsync();
				})
				.Unwrap()
				.ContinueOnMainThread(ProcessQueryResponse);

        public override void AddRow()
        {
            base.AddRow();
        }

        public override void AddTouched()
        {
			// Only a table-level detail opens the designer; any other detail type ignores Add.
			if (CurrentDetailType != DetailsGroupType.DatabaseTable) return;

            TableDesignScreenController tableScreenController;
            // Plus uses the table designer from the view factory; otherwise the create-table
            // screen is used, and both are typed as TableDesignScreenController.
            if (MetaSingleton.Instance.IsPlus)
                tableScreenController = MetaSingleton.Instance.ViewFactory.TableDesignScreenController;
            else
                tableScreenController = MetaSingleton.Instance.ViewFactory.CreateTableScreenController;

            tableScreenController.ActionSet.CaptionType = ActionSet.Caption.Add;
            // A new definition controller is made for each Add. It is given this controller's
            // parent and the table detail type, and PerformLayout runs only after these are set.
            tableScreenController.CurrentDataController = new TableDefinitionDataController();
            tableScreenController.CurrentDataController.SelectedParentItem = SelectedParentItem;
            tableScreenController.CurrentDataController.CurrentDetailType = DetailsGroupType.DatabaseTable;
            tableScreenController.CurrentDataController.PerformLayout();
            
            var navigationController = new BaseNavigationController(tableScreenController);

            var popupScreenController = new PopupScreenController(navigationController, MetaSingleton.Instance.ViewFactory.PopupRectangleSize);

            // Setting ContentSize rebuilds the popup's content rect through CreateViewRect, using
            // the size that PopupWithSizeAtPosition returns.
            popupScreenController.ContentSize = popupScreenController.View.PopupWithSizeAtPosition();

			// An empty action is registered to run when a tap outside closes the popup; the
			// returned delegate is kept so OnClose can drop it.
			var closeSubscription = popupScreenController.SubscribeTo(() => { });

			// The overlay-tap handler calls OnClose only when a touch view has been set on the
			// popup; it then unsubscribes the designer and turns rotation off.
			popupScreenController.OnClose = (pc) => {
				closeSubscription = null;
				tableScreenController.UnsubscribeFrom();
				tableScreenController.EnableRotation = false;
			};

			// The zero-size button is only an anchor: PresentPopoverFromView uses just its frame
			// origin, 25 points left of centre and 100 above. For example, a 768×1024 view gives
			// (359, 412).
			var view = ScreenController.View;
			var button = new UIButton
			{
				Frame = new CoreGraphics.CGRect(view.Frame.Width / 2.0 - 25.0, view.Frame.Height / 2.0 - 100.0, 0, 0)
			};
            
            popupScreenController.PresentPopoverFromView(button);
        }
        
        public override void EditTouched()
        {
            base.EditTouched();
        }

        public override void EditRow()
        {
            base.EditRow();
            
        }

        public override void DeleteTouched()
		{
			// The progress overlay shows while the bridge call runs, and the continuation closes
			// it first.
			ProgressHelper.Process(
				Utilities.UILocalize("Table.LoadingColumns"),
				async () => await ExecuteBridgeMethodAsync()
				.ContinueOnAnyThread(t =>
				{
					ProgressHelper.Close();
					CheckExceptionTask(t);

					// Cache the content of table
					if (t.Result is null) return;
					// The response is stored as a Delete under the parent before the item is
					// removed.
					SetResponse(t.Result, SelectedParentItem, CommandType.Delete);

					// Delete current selected table 
					var currentPosition = Collection.IndexOf(SelectedQueryItem);
					DeleteSelectedItem();

					// The index is captured before deletion so the selection stays in place.
					// Deleting the last of 5 items (index 4) leaves 4 items, so 4 ≥ Count and
					// index 3 is selected. An item not found (-1) also selects the last item,
					// which is -1 once the list is empty.
					if (currentPosition is -1)
						SelectedIndex = Collection.Count - 1;
					else if (currentPosition >= Collection.Count)
						SelectedIndex = Collection.Count - 1;
					else SelectedIndex = currentPosition;
				}));


        }

        public DB2BridgeDataController()
			: base(Constants.DetailDatabaseDetails)
		{ }

		/// <summary>The table menu (PopupPager): its items reach this controller's handlers.</summary>
		public override void AddEditDeleteTouched(ProgLib.Controls.ToolbarButton button)
		{
			new PopupPager(ScreenController).ShowAt(button);
		}

		/// <summary>The database's tables (PopupTable): the one chosen rebuilds the table.</summary>
		public override void DatabaseTouched(ProgLib.Controls.ToolbarButton button)
		{
			new PopupTable(ScreenController).ShowAt(button);
		}

		/// <summary>
		/// A table's row opens the table's rows in a DB2 detail screen pushed over the grid, with a
		/// controller of its own whose parent is the table, in this parent's database.
		/// </summary>
		public override void TapOnDisclosure(int index)
		{
			OpenTable(index, new DB2BridgeDataController(), new DB2DetailScreenController());
		}
        
		/// <summary>
		/// Runs on the main thread. When Result is a non-empty array, a non-empty nested array or
		/// dictionary counts as data and falls through to the popup. Otherwise an alert reports a
		/// script run (an element with a negative Method) or no data, and nothing opens. A response
		/// without a non-empty Result array also falls through.
		/// </summary>
		void ProcessQueryResponse( BridgeResponse bridgeResponse )
		{
			if (bridgeResponse.ResultObject is BDictionary bdict
				&& bdict.ContainsKey(Constants.Result)
				&& bdict[Constants.Result] is BArray barray
                && barray.Count > 0)
			{
				if (barray.FirstOrDefault(i => i is BArray) is BArray bArrayResult
					&& bArrayResult.Count > 0)
				{ }
				else if (barray.FirstOrDefault(i => i is BDictionary) is BDictionary bDictResult
					&& bDictResult.Count > 0)
				{ }
				else
				{
					//if no content at row and identified as script (Method = -1)
					if (barray.Any(b => b is BDictionary bd && bd.Has("Method") && bd["Method"].ToInt < 0))
					{
						PlatformClient.Instance.ShowAlert(Utilities.UILocalize("Table.ScriptSuccess"), UIAlertControllerStyle.ActionSheet);
					}
					else
					{
						PlatformClient.Instance.ShowAlert(Utilities.UILocalize("Table.NoDataFound"), UIAlertControllerStyle.ActionSheet);
					}
					return;
				}
				
			}
            
			// The view factory's script table screen is used, titled with the current script.
			var tableScreenController = MetaSingleton.Instance.ViewFactory.ScriptTableViewController;
            tableScreenController.CurrentTitle = CurrentScript;
            
			var actionSet = tableScreenController.ActionSet;
            tableScreenController.ActionSet = actionSet;
            
			var dataController = new TableDataController();
			tableScreenController.DataController = dataController;

			// The parent is named by TableName. Its DisplayName is replaced below by the script,
			// and it takes the key clause and script so the response is stored as a Script command
			// under it.
			var parent = new Parent
			{
				DisplayName = SelectedParentItem.DisplayName,
                ParentName = TableName,
                ParentLabel = TableName,
            };

			dataController.SelectedParentItem = parent;
			dataController.SelectedParentItem.DisplayName = CurrentScript;
			dataController.SelectedParentItem.KeyClause = SelectedParentItem.KeyClause;
			dataController.CurrentTableMode = CurrentTableMode;
			dataController.SelectedParentItem.Script = CurrentScript;
			dataController.SetResponse(bridgeResponse, dataController.SelectedParentItem, CommandType.Script);


			// The layout is reset, the toolbar hidden and the detail type set to table before the
			// screen is shown as a popup.
			tableScreenController.SetLayout(null);
			tableScreenController.HasToolbar = false;
			tableScreenController.CurrentDetailType = DetailsGroupType.DatabaseTable;

			ShowPopupView(tableScreenController);
		}
	}
}
