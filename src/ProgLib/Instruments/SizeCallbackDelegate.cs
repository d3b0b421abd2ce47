/*
 * Shows a bridge size response as one message. The response first goes to
 * BridgeUtils.InterceptErrorMessage; unless it is an error, each row's values are joined with ": "
 * and the rows with line breaks.
 */
using System.Linq;
using EvviVio.Model.Screens;
using ProgLib.Controllers.Data;
using ProgLib.Extensions;
using ProgLib.Model;

namespace ProgLib.Instruments
{
	/// <summary>What the size answer is to a grid: each table's size, a line a table.</summary>
	public class SizeCallbackDelegate
	{
		readonly TableDataController dataController;
		readonly BridgeResponse bridgeResponse;
		readonly BridgeScreenData screen;

		public SizeCallbackDelegate(TableDataController dataController, BridgeResponse bridgeResponse, BridgeScreenData screen)
		{
			this.dataController = dataController;
			this.bridgeResponse = bridgeResponse;
			this.screen = screen;
		}

		public void ShowSizes()
		{
			BridgeUtils.InterceptErrorMessage(bridgeResponse);
			// A row whose values are ORDERS and 64 becomes the line "ORDERS: 64". An error
			// response shows nothing here.
			if (bridgeResponse.Discriminator != BridgeResponseDiscriminator.Error)
				MessageHelper.ShowMessage(string.Join("\n", bridgeResponse.Rows().Select(row => string.Join(": ", row.Values))));
		}
	}
}
