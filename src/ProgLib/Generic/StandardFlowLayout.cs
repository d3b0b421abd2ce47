using UIKit;

namespace ProgLib.Generic
{
	/// <summary>
	/// The flow layout of the app's menus: one item to a line.
	/// </summary>
	public class StandardFlowLayout : UICollectionViewFlowLayout
	{
	}
}
