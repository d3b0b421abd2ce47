using ProgLib.Extensions;
using ProgLib.Instruments;
using ProgLib.Interfaces;
using ProgLib.Oracle;
using UIKit;

namespace ProgLib.Model
{
	/// <summary>
	/// The Oracle session's lookups: its login (to create the connection) and its operations, which
	/// run their command and open the table's add/edit screen.
	/// </summary>
	public class OcraModel
	{
		public void ShowLogin(IBridgeCaller caller, UIViewController viewController, OcraInstance instance)
		{
			MessageHelper.ShowMessage(instance.ActionMessage);
		}

		/// <summary>Runs the operation's command (the table's CREATE script) and opens the table's add/edit screen.</summary>
		public void ShowOperation(IBridgeCaller caller, UIViewController viewController, OcraInstance instance)
		{
			caller.Message = new RequestMessage { Command = instance.ActionCmd, Database = instance.data.Database };
			caller.Message.Parameters["schema"] = instance.data.Schema;
			caller.Message.Parameters["table"] = instance.data.Table;
			caller.Apply(bridgeResponse =>
			{
				BridgeUtils.InterceptErrorMessage(bridgeResponse);
				if (bridgeResponse.Discriminator != BridgeResponseDiscriminator.Error)
				{
					new ScreenFactory().GetScreen(nameof(OracleTableAddEditScreenController), null, screen => ((OracleTableAddEditScreenController)screen).TableName = instance.data.Table);
					BridgeUtils.PushScreenController<OracleTableAddEditScreenController>(viewController);
				}
			}, viewController as IBridgeCaller);
		}
	}
}
