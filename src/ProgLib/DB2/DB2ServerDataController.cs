/*
 * Lists the databases on a DB2 server and opens one. LoadData sends a Command with the current
 * credential through a MessageBridge, and ProcessSuccess fills Collection from the first response;
 * RefreshTouched clears Rows and repeats this. GetToken sends an Access command for the selected
 * database and passes the result to a new DB2BridgeDataController, which drives the grid of
 * tables. Headers, names and widths are parallel five-item lists.
 */
using ProgLib.Bridge;
using ProgLib.Enumeration;
using ProgLib.Helpers;
using ProgLib.Model;
using ProgLib.Session;
using System.Collections.Generic;
using System.Linq;
using ProgLib.Controllers.Data;
using BrideDex.MacrosLib;
using UIKit;
using EvviVio.Enumeration;

namespace ProgLib.DB2
{
	public class DB2ServerDataController : ServerDataController
	{
		public override List<string> ColumnHeaders => new List<string>
		{
			Utilities.UILocalize("Column.Name"),
			Utilities.UILocalize("Column.Type"),
			Utilities.UILocalize("Column.Creator"),
			Utilities.UILocalize("Column.Created"),
			Utilities.UILocalize("Column.Modified"),
		};

		public override List<string> ColumnNames => new List<string>
		{
			Constants.Name,  Constants.Type,  Constants.Creator, Constants.Created, Constants.Modified
		};

		/// <summary>
		/// The widths follow the same order as ColumnNames and ColumnHeaders.
		/// </summary>
		public override List<int> ColumnWidths => new List<int>
		{
			150,
			65,
			50,
			80,
			90
		};

		/// <summary>
		/// Requests the database list with the current credential. Only the first response is
		/// processed; a failed request shows its error, and a null result does nothing.
		/// </summary>
		public override void LoadData(Parent parent)
		{
			var command = new TableCommandMessage(CommandType.Command, credential: MetaSingleton.Instance.CurrentCredential);
			var bridgeRequest = new BridgeRequest(command.BridgeName)
			{
				BridgeScreenData = new DB2BridgeScreenData { BridgeMethod = command.BridgeMethod },
				Parent = parent
			};
			var listMessage = new List<BridgePackageObject> { command };

			ProgressHelper.Process(Utilities.UILocalize("Database.OpeningDatabase"),
				async () => await new MessageBridge().ProcessMessageAsync(listMessage, bridgeRequest)
				.ContinueOnAnyThread(t =>
				{
					ProgressHelper.Close();
					CheckExceptionTask(t);
					if (t.IsFaulted || t.Result is null) return;

					// Only the batch's first response is used; FirstOrDefault gives null for an
					// empty list, which ProcessSuccess ignores.
					var response = t.Result.Responses.FirstOrDefault();
					ProcessSuccess(response);
				}));
		}



		/// <summary>
		/// A database's tables show with Add (the table designer), Delete, the table menu and the
		/// tables menu.
		/// </summary>
		protected override EvviVio.Model.Screens.ScreenData TablesScreen => new DB2BridgeScreenData
		{
			ButtonsType = new[] { ButtonType.Rows, ButtonType.Refresh, ButtonType.Add, ButtonType.Delete, ButtonType.AddEditDelete, ButtonType.Database, ButtonType.Query }
		};

		/// <summary>The table menu adds, edits and deletes a database's tables.</summary>
		protected override EvviVio.Model.Gui.ActionSet TablesActions => new EvviVio.Model.Gui.ActionSet { Add = true, Edit = true, Delete = true };

		/// <summary>Refresh asks the bridge for the list again.</summary>
		public override void RefreshTouched()
		{
			// Rows is cleared before the list is requested again for the same grid parent.
			Rows = null;
			LoadData(GridScreenController.Parent);
		}

		public override void AddRow()
		{
			// Adding a database is not offered; a not-available message shows instead.
			Utilities.NotAvailableMessage();
		}



		/// <summary>
		/// The database name comes from the selected item's Name column. A new DB2 bridge data
		/// controller, which drives the grid of the database's tables, shares this controller's
		/// parent.
		/// </summary>
		public override void GetToken(object data)
		{
			var name = GetValueOfSelectedItem(Constants.Name);
			var tableScreenController = this.TableScreenController;
			// The Access command carries the database name taken from the Name column and asks for
			// all table types.
			var command = new TableCommandMessage(CommandType.Access, name, fieldValues: "S", tableType: TableType.All);
			// This Parent names the database for the request, while the new controller shares this
			// controller's own parent.
			var table = new Parent { DisplayName = name, ParentName = name };
			var dataController = new DB2BridgeDataController();
			dataController.SelectedParentItem = SelectedParentItem;

			ProgressHelper.Process(Utilities.UILocalize("Database.OpeningDatabase"),
				async () => await BridgeMessageAsync(tableScreenController, dataController, command, table)
				.ContinueOnAnyThread(t =>
				{
					ProgressHelper.Close();
					CheckExceptionTask(t);
					if (t.IsFaulted || t.Result is null) return;

					var response = t.Result.Responses.FirstOrDefault();
					ProcessFinalResponse(tableScreenController, dataController, response);
				}));

		}


		/// <summary>
		/// An Error key in the result shows the error followed by the credential's URL, and
		/// processing stops there.
		/// </summary>
		void ProcessSuccess(BridgeResponse response)
		{
			if (response is null)
				return;
	 
			var errorObject = response.ResultObject as BDictionary;
			if (errorObject != null
				&& errorObject.ContainsKey(Constants.Error))
			{
				var error = errorObject[Constants.Error].ToString();
				var errorMessage = error + "\n" + currentCredential.Url;
				PlatformClient.Instance.ShowAlert(errorMessage, UIAlertControllerStyle.ActionSheet);
				return;
			}

			if (response.ResultObject is BDictionary bdict
				&& bdict.ContainsKey(Constants.Result)
				&& bdict[Constants.Result] is BArray barray)
			{
				// Result mixes an array of entries with a header dictionary. Either one, if
				// missing, becomes empty, so a result with no entries reaches the empty-list
				// alert.
				var returnArray = barray.FirstOrDefault(b => b is BArray) as BArray ?? new BArray();
				var header = barray.FirstOrDefault(b => b is BDictionary) as BDictionary ?? new BDictionary();

				foreach (var entry in returnArray)
				{
					// Entries that are not dictionaries are skipped.
					if (!(entry is BDictionary))
						continue;

					var dictionary = entry as BDictionary;
					// A lone errorText key becomes a row, so {errorText: X} shows as "ERROR: X"
					// with an empty Type.
					if (dictionary.Keys.Count == 1 && dictionary.ContainsKey("errorText"))
						Collection.Add(new TableModel { DbName = "ERROR: " + dictionary["errorText"], Type = "" });
					else
						Collection.Add(new TableModel { DbName = dictionary[Constants.DatabaseName], Type = dictionary[Constants.Type] });
				}

				var detailType = DetailsGroupType.Database;
				var detailMenuType = DetailMenuType.Database;

				// An OracleDatabase header marks the entries as user areas instead of databases,
				// for both the detail type and the menu type.
				if (header.ContainsKey(Constants.DatabaseType) && header[Constants.DatabaseType].ToString() == "OracleDatabase")
				{
					detailType = DetailsGroupType.UserArea;
					detailMenuType = DetailMenuType.UserArea;
				}

				// The image path and types are set before the empty check, so they change even
				// when the alert is shown.
				ImagePath = DataPath + MetaSingleton.Instance.LayoutItem.TableImageName;
				TableScreenController.CurrentDetailType = detailType;
				TableScreenController.DetailMenuType = detailMenuType;

				if (Collection.Count == 0)
				{
					PlatformClient.Instance.ShowAlert(Utilities.UILocalize("Common.NoDatabaseInServer"), UIAlertControllerStyle.ActionSheet);
					return;
				}
				if (header.ContainsKey(Constants.CurrentServer))
					TableScreenController.ParentTitle = header[Constants.CurrentServer].ToString();
				// The list is sorted by Name before the image path is applied and the list is
				// passed to Channel.
				SortColumn(Constants.Name);

				TableScreenController.ImagePath = ImagePath;
 
				Channel.SetDatabaseList(this);
			}
		}
	}
}
