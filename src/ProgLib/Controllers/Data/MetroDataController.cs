/*
 * Handles taps on the three rows of the metro menu. Each tap first sends an MCM request that
 * writes to a file named from the event and a folder setting, and shows any error. A second
 * request, chosen by the row index, then opens a note for List or Text, or a chart for Graph.
 * errorHandling raises an alert for a CannotDoThat answer and closes the screen when the alert is
 * dismissed.
 */
using EvviVio.Enumeration;
using ProgLib.Model;

namespace ProgLib.Controllers.Data
{
	public class MetroDataController : BaseMetroDataController
	{
		public override void TapOnDisclosure(int index)
		{
			const string getMetroRequest = "Graph";
			// With ChdId 42, this gives "Graph 42^~MCM(42)".
			const string mRequest = "{0} {1}^~MCM({0})";

			if (CheckBuyOrSelect())
				return;

			// Output children use the output folder setting, and every other kind uses the
			// category folder.
			var wpFolder = ((ItemTypeEnum)LoadedParent.Event.Child.Type == ItemTypeEnum.Output) ?
									Settings[Setting.WpOutput].Value :
									Settings[Setting.WpCategory].Value;

			var metro = (Metro)Rows[index];

			var text = string.Format(mRequest, getMetroRequest, LoadedParent.Event.ChdId);
			var nameFile = Controller.Data.GetFileName(LoadedParent.Event.Id, wpFolder);

			var serverResponse = ServerService(new MCMRequest { Text = text, Name = nameFile, R_Event = LoadedParent.Event.Id, RequestHeader = DataInfo },  DataTimer.Normal, ResponseTypeEnum.ExtraFile);
			ShowError(serverResponse as ListResponse);

			// and then we get the result
			const string mRequest2 = "{0} {1}({2},,,\"{3}\",\"{4}\")";
			// Indexes follow the order of the rows BaseMetroDataController loads: List, Graph,
			// Text.
			switch (index)
			{
				case 0:											// list
					// Output children ask for "listwp"; others ask for "text".
					var wpText = (ItemTypeEnum)LoadedParent.Event.Child.Type == ItemTypeEnum.Output ? "listwp" : "text";
					var listRequest = string.Format(mRequest2, getMetroRequest, LoadedParent.Event.ChdId, 3, wpText, nameFile);
					serverResponse = ServerService(new MCMRequest { Text = listRequest, R_Event = LoadedParent.Event.Id, RequestHeader = DataInfo }, DataTimer.Normal, ResponseTypeEnum.OpenNote);
					ShowError(serverResponse as ListResponse);
					break;

				case 1:											// graph
					var graphRequest = string.Format(mRequest2, getMetroRequest, LoadedParent.Event.ChdId, 1, "graph", nameFile);
					serverResponse = ServerService(new MCMRequest { Text = graphRequest, R_Event = LoadedParent.Event.Id, RequestHeader = DataInfo }, DataTimer.Normal, ResponseTypeEnum.OpenChart);
					ShowError(serverResponse as ListResponse);
					break;

				case 2:											// text
					var textRequest = string.Format(mRequest2, getMetroRequest, LoadedParent.Event.ChdId, 2, "text", nameFile);
					serverResponse = ServerService(new MCMRequest { Text = textRequest, R_Event = LoadedParent.Event.Id, RequestHeader = DataInfo }, DataTimer.Normal, ResponseTypeEnum.OpenNote);
					ShowError(serverResponse as ListResponse);
					break;
			}
		}

		public MetroDataController()
		{
		}

        /// <summary>
        /// Reads the answer as a ListResponse whose first List entry is a Crt, whose message goes
        /// into the alert.
        /// </summary>
        void errorHandling(ProgLib.Model.BridgeResponse bridgeResponse) {

			var r = bridgeResponse as ListResponse;
            if (r.Header.ResponseCode == (byte)ResponseCode.CannotDoThat)
                SendMessage(new AlertCommand("Error",
											   "the /SQRT is not allowed for this value.\r" +
											   "Actual value is " + (r.List[0] as Crt).Message + ".\r" +
											   "\rDisable this option in the Root form and restart DPW.", () => {
                                                   ScreenController.Close();
                                               }));
		}
	}
}
