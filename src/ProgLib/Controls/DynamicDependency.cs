using System;
using System.Linq;
using EvviVio.Enumeration;
using ProgLib.Extensions;
using ProgLib.Instruments;
using ProgLib.Model;

namespace ProgLib.Controls
{
	/// <summary>
	/// A job's or table's dependency dialog: it sends its model's command for the model's name and
	/// schema on the screen's server, and shows or hands on what comes.
	/// </summary>
	public class DynamicDependency
	{
		public DependencyModel Data { get; set; }

		RequestMessage Message(Properties properties) => new RequestMessage
		{
			Command = Data.Command,
			Database = ProgSession.DatabaseName,
			Parameters = { ["name"] = Data.OldName, ["schema"] = Data.Schema, ["server"] = properties?.Server }
		};

		/// <summary>Sends the command and hands its answer on; a failed request is also handed on.</summary>
		public void DynamicDependencyList(Properties properties, Action<BridgeResponse> action, Action cancel)
		{
			BridgeCallerExtension.Send(Message(properties), action, null);
		}

		public void DependencyDelegate(Properties properties, Action<BridgeResponse> action, Action cancel)
		{
			DynamicDependencyList(properties, action, cancel);
		}

		/// <summary>Sends the command and shows the list it gives, a line an item.</summary>
		public void DependencyList(Properties properties)
		{
			BridgeCallerExtension.Send(Message(properties), bridgeResponse =>
			{
				BridgeUtils.InterceptErrorMessage(bridgeResponse);
				if (bridgeResponse.Discriminator != BridgeResponseDiscriminator.Error)
					MessageHelper.ShowMessage(string.Join("\n", bridgeResponse.Rows().Select(row => string.Join(" ", row.Values))));
			}, null);
		}
	}

	/// <summary>
	/// A drop-down of items over a view, titled by its column; the item picked is handed on.
	/// </summary>
	public class OptionView
	{
		public UIKit.UIView View { get; set; }
		public System.Collections.Generic.List<string> DropDownItems { get; set; }
		public string ColumnTitle { get; set; }

		public void Apply(Action<object> picked)
		{
			var menu = new ProgLib.Generic.VerticalMenuScreenController(DropDownItems.Select(item => new EvviVio.Model.Gui.PopupItem { Menu = item, CallBack = chosen => picked(chosen.Menu) }).ToList())
			{
				Title = ColumnTitle,
				ModalPresentationStyle = UIKit.UIModalPresentationStyle.Popover
			};
			var screen = UIKit.UIApplication.SharedApplication.KeyWindow.RootViewController;
			while (screen.PresentedViewController != null)
				screen = screen.PresentedViewController;
			screen.PresentViewController(menu, true, null);
		}
	}
}
