using System;
using Foundation;
using UIKit;
using ProgLib.Controllers.View;
using ProgLib.Enumeration;
using ProgLib.Generic;
using EvviVio.Instruments;
using ProgLib.CoreX;

namespace ProgLib.Controllers.Screen
{
    /// <summary>
    /// Holds the multi-tab screen weakly so this data source does not keep it alive.
    /// MultiTabScreenController returns null once the screen is released.
    /// </summary>
    public class MultiTabDataSource : UICollectionViewDataSource
    {
        public MultiTabDataSource(MultiTabScreenController viewwController)
        {
            multiTabScreenControllerWeakReference = new(viewwController);
        }

        public MultiTabScreenController MultiTabScreenController
        {
            get
            {
                MultiTabScreenController multiTabScreenController;
                return multiTabScreenControllerWeakReference.TryGetTarget(out multiTabScreenController) ? multiTabScreenController : null;
            }
        }

        private readonly WeakReference<MultiTabScreenController> multiTabScreenControllerWeakReference;
    }
}
