using System;
using CoreGraphics;

using UIKit;

using EvviVio.Enumeration;

using ProgLib.Controllers.View;
using ProgLib.Controllers.Screen;

namespace ProgLib.Generic
{
	/// <summary>
	/// Hosts a content controller in a popover window. The content size is fixed in the constructor
	/// and becomes PreferredContentSize.
	/// </summary>
	public class PopupScreenController : OrientationScreenController
	{
		private PopupWindow window;

		private UIView parentView;
		private UIView contentView;
		private UIViewController viewController;
		private UIView fromView;
		private bool doneButtonAdded;
		private bool isWithBorder;
 
		private TouchView touchView;
		private PopupArrowType direction;

		private Action<PopupScreenController> OnCloseAction;

		private bool disableAutoClose;

		private Action closeActions;

		public PopupScreenController(UIViewController viewController, CGSize contentSize, bool withBorder = false, bool doneButton = false)
		{
			Init(viewController, contentSize, withBorder);
			DoneButton = doneButton;
		}

		/// <summary>
		/// A popup over a screen whose content comes after (ContentViewController); it shows, over
		/// the screen's view, once its size is given (PopoverContentSize).
		/// </summary>
		public PopupScreenController(UIViewController screenController)
		{
			fromView = screenController.View;
		}

		public UIViewController ContentViewController { set { viewController = value; } }

		public CGSize PopoverContentSize
		{
			set
			{
				Init(viewController, value, true);
				DoneButton = true;
				PresentPopoverFromView(fromView);
			}
		}

		/// <summary>
		/// Write-only. Setting true adds the content view once; setting false does nothing.
		/// </summary>
		public bool DoneButton { set { if (value && !doneButtonAdded) AddDoneButton(); } }
		public TouchView TouchView { set { touchView = value; } }
		public PopupArrowType Direction { set { direction = value; } }


		public CGSize ContentSize { set { CreateViewRect(value); } }

		public Action<PopupScreenController> OnClose { set { OnCloseAction = value; } }

		public bool DisableAutoClose { set { disableAutoClose = value; } }

		/// <summary>
		/// The action runs when a tap outside closes the popup; it is handed back.
		/// </summary>
		public Action SubscribeTo(Action action)
		{
			closeActions += action;
			return action;
		}

		/// <summary>
		/// The content controller, shown as a popover (see Init).
		/// </summary>
		public UIViewController PresentablePopover => viewController;

		/// <summary>
		/// The window the popup is shown in, made on first use with the popup as its root; a touch
		/// on its overlay is an overlay tap.
		/// </summary>
		public PopupWindow PopWindow
		{
			get
			{
				if (window == null)
				{
					window = new PopupWindow(UIScreen.MainScreen.Bounds) { RootViewController = this };
					window.OverlayTouched += TouchView_OverlayTouched;
				}
				return window;
			}
		}

		public override void AfterViewDidLoad()
		{
			SetupView();
		}
	 
		/// <summary>
		/// CreateViewRect must build contentView before PreferredContentSize reads its frame.
		/// </summary>
		void Init(UIViewController contentViewController, CGSize contentSize, bool withBorder)
		{
			viewController = contentViewController;
			viewController.ModalPresentationStyle = UIModalPresentationStyle.Popover;
			isWithBorder = withBorder;
	 
			CreateViewRect(contentSize);

			PreferredContentSize = contentView.Frame.Size;
		}

		/// <summary>
		/// The content view is the content size, at the origin. With a border it is a bordered view
		/// that holds the content controller's view; without, the content view stands for its size.
		/// </summary>
		void CreateViewRect(CGSize contentSize)
		{
			contentView = new UIView(new CGRect(CGPoint.Empty, contentSize));
			viewController.View.Frame = contentView.Bounds;
			if (isWithBorder)
			{
				contentView.Layer.BorderColor = UIColor.LightGray.CGColor;
				contentView.Layer.BorderWidth = 1;
				contentView.AddSubview(viewController.View);
			}
		}

		public void DismissPopover()
		{
			PopWindow?.DismissPopover();
		}

		/// <summary>
		/// With a border the wrapping contentView is added. Otherwise the content controller's own
		/// view is added.
		/// </summary>
		void AddDoneButton()
		{
			doneButtonAdded = true;
			if (isWithBorder)
			{
				View.AddSubview(contentView);
			}
			else
			{
				View.AddSubview(viewController.View);
			}
		}

		void SetupView()
		{
			// Scale falls as the preferred width grows: 1.30 up to 300, 1.25 up to 500, 1.20 up to
			// 700, and 1.15 above that.
			var ratio = (nfloat)1.30;

			if (PreferredContentSize.Width > 700)
			{
				ratio = (nfloat)1.15;
			}
			else if (PreferredContentSize.Width > 500)
			{
				ratio = (nfloat)1.20;
			}
			else if (PreferredContentSize.Width > 300)
			{
				ratio = (nfloat)1.25;
			}

			PopWindow.LevelSetup(viewController, UIStatusBarAnimation.None);

			viewController.View.Transform = CGAffineTransform.MakeScale(ratio, ratio);
		}

		/// <summary>
		/// Shifts the scaled content by half its growth, lifted by a third of its bounds width. For
		/// example, frame 300×200, bounds width 240 and ratio 1.25 give X 37.5 and Y 25 − 80 = −55.
		/// </summary>
		public override void AfterViewDidLayoutSubviews()
		{
			var v = viewController.View.Frame;
			var ratio = viewController.View.Transform.xx;
			var tilt = (nfloat)(viewController.View.Bounds.Width / 3.0);

			var arrow = new CGPoint
			{
				X = v.Width / 2 * (ratio - 1),
				Y = v.Height / 2 * (ratio - 1) - tilt
			};

			switch (direction)
			{
				case PopupArrowType.Top:
					v.Y += 0;
					break;
				case PopupArrowType.Left:
					v.X += 0;
					break;
				case PopupArrowType.Right:
					v.X += ratio;
					break;
				case PopupArrowType.Bottom:
					v.Y += ratio;
					break;
			}
			viewController.View.Frame = new CGRect(arrow, v.Size);
		}

		public void PresentPopoverFromView(UIView fromView)
		{
			PresentPopoverFromPoint(fromView.Frame.Location);           
		}
        
		/// <summary>
		/// The window is raised to status-bar level before presenting, so the popover shows above
		/// the status bar.
		/// </summary>
		public void PresentPopoverFromPoint(CGPoint fromPoint)
		{
			PopWindow.Level = UIWindowLevel.StatusBar;
			PresentPopover(fromPoint);
		}
        
		void PresentPopover(CGPoint fromPoint)
		{
			var margin = 10;
			var maxWidth = direction == PopupArrowType.Left || direction == PopupArrowType.Right ? contentView.Frame.Width + margin : 0;
			PopWindow.PresentPopover(fromPoint, direction, Util.UIWindowsOverlayColor, (int)maxWidth);
		}

		void BestPositionFromView(UIView v)
		{
			PresentPopover(v.Frame.Location);
			v.Layer.ZPosition = 1000;
		}
        
		/// <summary>
		/// An overlay tap closes the popover unless auto-close is disabled. OnClose runs only when
		/// both a close action and a touch view are set, after the touch view's layer is reset.
		/// </summary>
		void TouchView_OverlayTouched(object sender, EventArgs e)
		{
			if (disableAutoClose) return;

			PopWindow.DismissPopover();
			closeActions?.Invoke();
			if (OnCloseAction == null || touchView == null) return;

			touchView.Layer.MasksToBounds = false;
			touchView.Layer.ZPosition = 0;

			OnCloseAction(this);
		}
	}
}
