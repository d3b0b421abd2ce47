using System;
using Foundation;
using ProgLib.Controllers.Screen;
using UIKit;

namespace ProgLib.Controllers.View
{
    [Register("GridView")]
    public class GridView : UICollectionView
	{
        /// <summary>
        /// Held weakly so the view does not keep its screen controller alive; the getter returns
        /// null once that controller is gone.
        /// </summary>
        private readonly WeakReference<GridScreenController> gridScreenControllerWeakReference;
		public GridScreenController GridScreenController
		{
			get
			{
                GridScreenController gridScreenController;
                gridScreenControllerWeakReference.TryGetTarget(out gridScreenController);
                return gridScreenController;
			}
		}
    }
}
