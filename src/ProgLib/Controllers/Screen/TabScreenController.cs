namespace ProgLib.Controllers.Screen
{
    public class TabScreenController : BaseScreenController
    {
        public TabScreenController(string nibName) : base(nibName, null) {    }

        /// <summary>
        /// The parent multi-tab screen, held weakly; null once it is gone.
        /// </summary>
        public MultiTabScreenController MultiTabScreenController { get => multiTabScreenControllerWeakReference != null && multiTabScreenControllerWeakReference.TryGetTarget(out var screen) ? screen : null; set => multiTabScreenControllerWeakReference = new(value); }

        private System.WeakReference<MultiTabScreenController> multiTabScreenControllerWeakReference;
    }
}
