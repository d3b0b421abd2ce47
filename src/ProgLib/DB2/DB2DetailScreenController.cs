/*
 * Loads a DB2 table's rows into a detail screen. Once an internet connection is confirmed, it runs
 * its DB2BridgeDataController's bridge method under a progress overlay. It stores a successful
 * result as a Select under the table's parent and reloads the table. After the reload, it sets the
 * bridge type and navigation title when the result holds an object.
 */
using ProgLib.Controllers.Screen;
using ProgLib.Helpers;
using ProgLib.Model;
using ProgLib.Bridge;
using BrideDex.MacrosLib;

namespace ProgLib.DB2
{
	public class DB2DetailScreenController : DetailScreenController
	{
		public override void LoadData( object data )
		{
			// The screen's data controller is cast to DB2BridgeDataController; the name and group
			// type come from its parent before the request starts.
			var dataController = TableDataController as DB2BridgeDataController;
			var parent = dataController.SelectedParentItem;
			screenName = parent.DisplayName;
			var parentType = parent.Method.ToGroupType();

			InternetHelper.Instance.CheckForInternetConnection(
				() =>
				{
					ProgressHelper.Process(
						Utilities.UILocalize("Table.OpeningTable"),
						async () =>
					{
						await dataController.ExecuteBridgeMethodAsync()
							.ContinueOnAnyThread(t =>
								{
									if (t.IsFaulted)
										PlatformClient.Instance.ShowAlert(t.Exception.Message);
									ProgressHelper.Close();

									// A failure or a null result leaves the table as it was.
									if (t.IsFaulted || t.Result is null) return;

									dataController.SetResponse(t.Result, parent, CommandType.Select);
									ReloadTable(() =>
									{
										if (t.Result.ResultObject != null)
										{
											dataController.SetBridgeType();
											SetNavigationTitle(parentType);
										} 
									});
								});
					});
				});


			return;
		}


	}
}
