using UIKit;

namespace ProgLib.Controllers.Screen
{
	/// <summary>
	/// The navigation controller a screen shown in a popup stands in.
	/// </summary>
	public class BaseNavigationController : UINavigationController
	{
		public BaseNavigationController(UIViewController rootViewController) : base(rootViewController)
		{
		}
	}
}
