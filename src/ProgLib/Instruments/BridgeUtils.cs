using System;
using EvviVio.Model.Bridges;
using EvviVio.Model.Screens;
using ProgLib.Extensions;
using ProgLib.Interfaces;
using ProgLib.Model;
using ProgLib.Oracle;
using UIKit;

namespace ProgLib.Instruments
{
	/// <summary>What the server kinds' data controllers do with the bridge and their screens.</summary>
	public static class BridgeUtils
	{
		/// <summary>A failed response shows its error.</summary>
		public static void InterceptErrorMessage(BridgeResponse bridgeResponse)
		{
			if (bridgeResponse.Discriminator == BridgeResponseDiscriminator.Error)
				MessageHelper.ShowMessage(bridgeResponse.Data.ToString(), true);
		}

		/// <summary>
		/// Shows over the given screen the screen of the kind the factory last made (ScreenFactory),
		/// else a new one.
		/// </summary>
		public static void PushScreenController<T>(UIViewController viewController) where T : UIViewController, new()
		{
			viewController.NavigationController.PushViewController(ScreenFactory.Take<T>() ?? new T(), true);
		}

		/// <summary>
		/// A script's answer: its error, else its rows become the screen's table and the screen
		/// tells the script ran.
		/// </summary>
		public static void ParseScriptResponse(BridgeScreenData screen, BridgeResponse bridgeResponse)
		{
			InterceptErrorMessage(bridgeResponse);
			if (bridgeResponse.Discriminator == BridgeResponseDiscriminator.Error)
				return;
			screen.DataTable = new TableData { Rows = bridgeResponse.Rows(), Theme = screen.Theme };
			MessageHelper.ShowMessage(EvviVio.Messages.Resources.operationCompletedSuccessfully);
		}

		/// <summary>The table's rows scroll in the grid; nothing is laid out here.</summary>
		public static void AddScrollView(TableData tableData)
		{
		}

		/// <summary>Asks the bridge the database's schema and goes on with it.</summary>
		public static void Schema(IBridgeCaller caller, UIViewController viewController, string database, Action<string> then)
		{
			caller.Message = new RequestMessage { Command = Command.Schema, Database = database };
			caller.Apply(bridgeResponse =>
			{
				InterceptErrorMessage(bridgeResponse);
				if (bridgeResponse.Discriminator != BridgeResponseDiscriminator.Error)
					viewController.BeginInvokeOnMainThread(() => then(bridgeResponse.Data.ToString()));
			}, viewController as IBridgeCaller);
		}

		/// <summary>
		/// Shows the column's detail (a new column where the column matches none), over the screen.
		/// </summary>
		public static void ShowTableColumnEditScreen(Func<TableColumn, bool> isNew, UIViewController viewController, TableColumnModel model)
		{
			var detail = new OracleColumnDetailScreenController { Data = model };
			detail.Title = isNew(model.TableColumn) ? EvviVio.Messages.Resources.add : EvviVio.Messages.Resources.edit;
			viewController.NavigationController.PushViewController(detail, true);
		}

		/// <summary>Drops the column from its table on the bridge; the screen then loads again.</summary>
		public static void DropTableColumn(IBridgeCaller caller, UIViewController viewController, TableColumnModel model)
		{
			caller.Message = new RequestMessage { Command = Command.DropColumn, Database = model.Database };
			caller.Message.Parameters["schema"] = model.Schema;
			caller.Message.Parameters["table"] = model.Table;
			caller.Message.Parameters["column"] = model.TableColumn?.Name;
			caller.Apply(InterceptErrorMessage, viewController as IBridgeCaller);
		}
	}
}
