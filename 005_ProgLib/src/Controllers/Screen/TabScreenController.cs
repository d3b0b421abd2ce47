using Foundation;
using ProgLib.Controllers.View;
using ProgLib.Enumeration;
using UIKit;

namespace ProgLib.Controllers.Screen
{
    public class TabScreenController : BaseScreenController
    {
        public TabScreenController(string nibName) : base(nibName, null) {    }

        /// <summary>
        /// Write-only; the parent multi-tab screen is held weakly.
        /// </summary>
        public MultiTabScreenController MultiTabScreenController { set => multiTabScreenControlleWeakReference = new(value); }

        private System.WeakReference<MultiTabScreenController> multiTabScreenControlleWeakReference;
    }
}
