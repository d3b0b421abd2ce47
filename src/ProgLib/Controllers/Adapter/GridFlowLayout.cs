/*
 * Declares the grid's collection view layout, which keeps only a weak reference to its grid screen
 * controller.
 */
using System;
using ProgLib.Controllers.Screen;
using UIKit;

namespace ProgLib.Controllers.Adapter
{
	public partial class GridFlowLayout : UICollectionViewLayout
	{
		private WeakReference<GridScreenController> gridScreenControllerWeakReference;
	}
}
