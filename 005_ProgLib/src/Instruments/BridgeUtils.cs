using ProgLib.Model;
using UIKit;

namespace ProgLib.Instruments
{
	/// <summary>What the server kinds' data controllers do with a bridge response.</summary>
	public static class BridgeUtils
	{
		/// <summary>A failed response shows its error.</summary>
		public static void InterceptErrorMessage(BridgeResponse bridgeResponse)
		{
			if (bridgeResponse.Discriminator == BridgeResponseDiscriminator.Error)
				MessageHelper.ShowMessage(bridgeResponse.Data.ToString(), true);
		}

		/// <summary>Shows a new screen of the kind over the given one.</summary>
		public static void PushScreenController<T>(UIViewController viewController) where T : UIViewController, new()
		{
			viewController.NavigationController.PushViewController(new T(), true);
		}
	}
}
