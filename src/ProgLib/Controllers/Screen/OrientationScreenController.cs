/*
 * Serves as the abstract base for the app's screens: each view lifecycle callback it overrides
 * runs a virtual Before hook, then the UIKit base call, then a virtual After hook, so subclasses
 * extend the lifecycle by overriding hooks instead of the callbacks. ViewDidLoad also builds a
 * busy indicator over the whole view, which the IProgressActivity members show, hide and retitle,
 * and ViewDidLayoutSubviews keeps it sized to the screen. Device rotation reaches
 * OrientationChanged only after AddObservers registers for the orientation notification. The popup
 * and file browser methods keep only the latest popup in PopupScreenController.
 */
using System;
using System.Runtime.CompilerServices;
using CoreGraphics;
using Foundation;
using ProgLib.Enumerations;
using ProgLib.Extensions;
using ProgLib.Generic;
using Syncfusion.SfBusyIndicator.iOS;
using UIKit;
using EvviVio.Enumeration;
using EvviVio.Interfaces;
using FileInfo = EvviVio.Model.Gui.FileInfo;

namespace ProgLib.Controllers.Screen
{
    public abstract class OrientationScreenController : UIViewController, IProgressActivity
    {
        #region | Constructors |
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected OrientationScreenController()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected OrientationScreenController(string nibName, NSBundle bundle) : base(nibName, bundle)
        {
        }
        #endregion

        #region | Interface implementation |
        /// <summary>
        /// Returns this screen itself, so callers reach the progress members through the interface.
        /// </summary>
        public IProgressActivity ProgressActivity
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => this;
        }

        /// <summary>
        /// Must only run after ViewDidLoad, because hud is created there and is null until then;
        /// the same holds for HideProgressDialog and StatusText.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ShowProgressDialog()
        {
            hud.Show();
            hud.IsVisible = true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void HideProgressDialog()
        {
            hud.Hide();
            hud.IsVisible = false;
        }

        /// <summary>The busy indicator's title.</summary>
        public string StatusText
        {
            // Write-only: replaces the indicator's title, which starts as the fetching text set in
            // ViewDidLoad.
            set => hud.Title = value;
        }

        /// <summary>The busy indicator, as ProgressActivity.</summary>
        public IProgressActivity ProgressHud => ProgressActivity;
        #endregion

        #region | Properties, Variables |
        /// <summary>
        /// Created once in ViewDidLoad and added as a subview of View; its frame is reset on every
        /// layout pass.
        /// </summary>
        private SFBusyIndicator hud;

        /// <summary>
        /// Token returned by the notification center in AddObservers; RemoveObservers passes it
        /// back to unregister the handler.
        /// </summary>
        private NSObject orientationObserver;
        /// <summary>
        /// Starts as the enum's default, Unknown, which OrientationChanged treats as not yet known,
        /// so the first notification always stores a value and raises DidRotate.
        /// </summary>
        private UIDeviceOrientation _Orientation;

        public UIDeviceOrientation Orientation
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _Orientation;
            // Only OrientationChanged sets this, through the private setter.
            [MethodImpl(MethodImplOptions.NoInlining)]
            private set => _Orientation = value;
        }

        /// <summary>
        /// Raised once the view has loaded and the load hooks have run.
        /// </summary>
        public event EventHandler Load;

        /// <summary>
        /// Raised when the orientation has changed.
        /// </summary>
        public event EventHandler DidRotate;

        /// <summary>
        /// The height of the navigation bar over the screen; 0 off a navigation stack.
        /// </summary>
        public nfloat NavigationBarHeight
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => NavigationController?.NavigationBar.Frame.Height ?? 0;
        }

        /// <summary>
        /// Replaced by each ShowPopupScreenController, ShowFileBrowser and ShowRemoteFileBrowser
        /// call; only the latest popup is kept.
        /// </summary>
        private PopupScreenController _PopupScreenController;

        public PopupScreenController PopupScreenController
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _PopupScreenController;
            [MethodImpl(MethodImplOptions.NoInlining)]
            private set => _PopupScreenController = value;
        }

        /// <summary>
        /// Set by whoever shows the screen: runs with the screen after its own AfterViewDidLoad.
        /// </summary>
        public Action<OrientationScreenController> AfterViewDidLoadAction { get; set; }

        /// <summary>
        /// Set by whoever shows the screen: runs with the screen after its own
        /// AfterViewDidLayoutSubviews.
        /// </summary>
        public Action<OrientationScreenController> AfterViewDidLayoutSubviewsAction { get; set; }
        #endregion

        #region | Event - ViewDidLoad  |
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void ViewDidLoad()
        {
            // The Before hook runs ahead of base.ViewDidLoad; everything from the indicator on
            // runs once View exists.
            BeforeViewDidLoad();
            base.ViewDidLoad();

            // The indicator starts at the view's bounds with a zero origin; ViewDidLayoutSubviews
            // later resizes it to the screen.
            hud = new SFBusyIndicator(View.Bounds)
            {
                AnimationType = SFBusyIndicatorAnimationType.HalfCircle,
                ViewBoxWidth = 100,
                TextColor = Theme.FontColor,
                Title = $"{Strings.Fetching}...",
                BackgroundColor = Theme.BackgroundColor.HighlightColor(0.3f),
                ViewBoxHeight = 90,
                EnableAnimation = true,
                Frame = new CGRect(0, 0, View.Bounds.Width, View.Bounds.Height)
            };
            // Added before AfterViewDidLoad runs, so subviews a subclass adds in its hooks sit
            // above the indicator in the view order.
            View.AddSubview(hud);
            // Order after load: the subclass hook, then the action set by whoever shows the
            // screen, then the Load event, so each later step sees what the earlier ones set up.
            AfterViewDidLoad();
            AfterViewDidLoadAction?.Invoke(this);
            Load?.Invoke(this, EventArgs.Empty);
        }
        #endregion

        #region | Public methods |
        /// <summary>
        /// Needs NavigationController: off a navigation stack it is null and the call throws.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void PushScreen(OrientationScreenController screenController)
            => NavigationController.PushViewController(screenController, true);

        /// <summary>
        /// The base version does not read screen and always pops to the navigation root; like
        /// PushScreen it needs the screen to be on a navigation stack.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void PopScreen(string screen = null)
            => NavigationController.PopToRootViewController(true);
        #endregion

        #region | Public methods |
        /// <summary>
        /// Does nothing by default; called ahead of base.ViewDidLoad, before the view's load work.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void BeforeViewDidLoad()
        {
        }

        /// <summary>
        /// Does nothing by default; called after hud exists and before AfterViewDidLoadAction and
        /// the Load event.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void AfterViewDidLoad()
        {
        }
        #endregion

        #region | Event - ViewDidLayoutSubviews |
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void ViewDidLayoutSubviews()
        {
            // Same Before, base, After order as the other callbacks, with the presenter's action
            // running after the After hook.
            BeforeViewDidLayoutSubviews();
            base.ViewDidLayoutSubviews();
            AfterViewDidLayoutSubviews();
            AfterViewDidLayoutSubviewsAction?.Invoke(this);

            // Uses the main screen's bounds, not the view's, so the indicator covers the whole
            // screen after a rotation or resize; it is reset on every layout pass, after the hooks
            // and the action.
            hud.Frame = new CGRect(0, 0, UIScreen.MainScreen.Bounds.Width, UIScreen.MainScreen.Bounds.Height);
        }
        #endregion

        #region | Event - BeforeViewDidLayoutSubviews |
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void BeforeViewDidLayoutSubviews()
        {
        }
        #endregion

        #region | Event - AfterViewDidLayoutSubviews |
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void AfterViewDidLayoutSubviews()
        {
        }
        #endregion

        #region | Event - ViewDidAppear |

        /// <summary>
        /// These hooks run on every appearance, not once; a subclass that needs one-time work must
        /// track that itself.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void ViewDidAppear(bool animated)
        {
            BeforeViewDidAppear();
            base.ViewDidAppear(animated);
            AfterViewDidAppear();
        }
        #endregion

        #region | Event - BeforeViewDidAppear |
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void BeforeViewDidAppear()
        {

        }
        #endregion

        #region | Event - AfterViewDidAppear |
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void AfterViewDidAppear()
        {

        }
        #endregion

        #region | Events - DeviceOrientationDidChange |
        /// <summary>
        /// Handler given to the notification center; it ignores the notification's contents and
        /// OrientationChanged reads the device orientation directly.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void DeviceOrientationDidChange(NSNotification notification) => OrientationChanged();

        #endregion

        #region | Event - BeforeViewWillAppear |
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void BeforeViewWillAppear()
        {
        }
        #endregion

        #region | Event - AfterViewWillAppear |
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void AfterViewWillAppear()
        {
        }
        #endregion

        #region | Event - ViewWillAppear |
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void ViewWillAppear(bool animated)
        {
            BeforeViewWillAppear();
            base.ViewWillAppear(animated);
            AfterViewWillAppear();
        }
        #endregion

        #region | Event - BeforeViewWillDisappear |
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void BeforeViewWillDisappear()
        {
        }
        #endregion

        #region | Event - AfterViewWillDisappear |
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void AfterViewWillDisappear()
        {
        }
        #endregion

        #region | Event - ViewWillDisappear |
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void ViewWillDisappear(bool animated)
        {
            BeforeViewWillDisappear();
            base.ViewWillDisappear(animated);
            AfterViewWillDisappear();
        }
        #endregion

        #region | Event - AddObservers |
        /// <summary>
        /// Registration is left to subclasses or callers; each call stores the new token in
        /// orientationObserver, which RemoveObservers later hands back.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void AddObservers() => orientationObserver =
            NSNotificationCenter.DefaultCenter.AddObserver(UIDevice.OrientationDidChangeNotification,
                DeviceOrientationDidChange);
        #endregion

        #region | Event - RemoveObservers |
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void RemoveObservers() => NSNotificationCenter.DefaultCenter.RemoveObserver(orientationObserver);
        #endregion

        /// <summary>
        /// Raises DidRotate only when the device orientation differs from the stored one, or the
        /// stored one is still Unknown.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void OrientationChanged()
        {
            // For example, stored Portrait with the device at Portrait returns here; the device at
            // LandscapeLeft is stored and raises DidRotate; stored Unknown raises it even when the
            // device also reports Unknown.
            if (UIDevice.CurrentDevice.Orientation == Orientation && Orientation != UIDeviceOrientation.Unknown)
                return;
            // Stored before DidRotate is raised, so handlers that read Orientation see the new
            // value.
            Orientation = UIDevice.CurrentDevice.Orientation;
            DidRotate?.Invoke(this, EventArgs.Empty);
        }

        #region | Event - ViewWillTransitionToSize |
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void ViewWillTransitionToSize(CGSize toSize, IUIViewControllerTransitionCoordinator coordinator)
        {
            // The hooks get the same coordinator UIKit passes here, so an override can animate its
            // own changes alongside the size transition.
            BeforeViewWillTransitionToSize(toSize, coordinator);
            base.ViewWillTransitionToSize(toSize, coordinator);
            AfterViewWillTransitionToSize(toSize, coordinator);
        }
        #endregion

        #region | Event - BeforeViewWillTransitionToSize |
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void BeforeViewWillTransitionToSize(CGSize toSize, IUIViewControllerTransitionCoordinator coordinator)
        {
        }
        #endregion

        #region | Event - AfterViewWillTransitionToSize |
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void AfterViewWillTransitionToSize(CGSize toSize, IUIViewControllerTransitionCoordinator coordinator)
        {
        }
        #endregion

        /// <summary>
        /// Each call replaces the stored PopupScreenController, and presents it from the view
        /// when one is given, else from the point.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ShowPopupScreenController(UIViewController viewController, CGSize contentSize, PopupArrowType arrowType, UIView fromView, CGPoint fromPoint, bool withBorder, bool doneButton, bool disableAutoClose = false)
        {
            // The content controller, size, border and done button flags go to the constructor;
            // arrow direction and auto-close are set on the new controller before it is presented.
            PopupScreenController = new PopupScreenController(viewController, contentSize, withBorder, doneButton)
            {
                Direction = arrowType,
                DisableAutoClose = disableAutoClose
            };
            // With a view, its Frame.Location, the top-left corner in its superview's coordinates,
            // is used and fromPoint is ignored; with a null view, fromPoint is used.
            PopupScreenController.PresentPopoverFromPoint(fromView?.Frame.Location ?? fromPoint);
        }

        /// <summary>
        /// Stores whatever FileBrowserFactory.New returns for this screen as the current popup; the
        /// remote variant below passes startupDir as an extra argument.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ShowFileBrowser(FileBrowserType fileBrowserType, string defaultFileName,
            Action<FileInfo> openSaveAction, string title = null) => PopupScreenController =
            FileBrowserFactory.New(this, fileBrowserType, defaultFileName, openSaveAction, title);

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ShowRemoteFileBrowser(FileBrowserType fileBrowserType, string defaultFileName, string startupDir,
            Action<FileInfo> openSaveAction, string title = null) => PopupScreenController =
            FileBrowserFactory.New(this, fileBrowserType, defaultFileName, openSaveAction, title, startupDir);

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ShowLocalFileBrowser() => SetPopupScreenController(PopupScreenController);

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetPopupScreenController(PopupScreenController controller) => PopupScreenController = controller;
    }
}
