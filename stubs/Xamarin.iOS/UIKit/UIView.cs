// Stand-in for UIKit.UIView (Xamarin.iOS): a view holds its frame, colour and visibility;
// nothing is drawn. Appearance holds the defaults set for every view.
using System;
using System.Collections.Generic;
using CoreAnimation;
using CoreGraphics;
using Foundation;

namespace UIKit
{
	public class UIView : UIResponder
	{
		public UIView ()
		{
		}

		public UIView (CGRect frame)
		{
			Frame = frame;
		}

		public static UIViewAppearance Appearance { get; } = new UIViewAppearance ();

		public virtual CGRect Frame { get; set; }

		public virtual UIColor BackgroundColor { get; set; }

		public virtual bool Hidden { get; set; }

		public class UIViewAppearance
		{
			public virtual UIColor BackgroundColor { get; set; }

			public virtual UIColor TintColor { get; set; }
		}

		readonly List<UIView> subviews = new List<UIView> ();

		public virtual UIView Superview { get; private set; }

		public virtual UIView[] Subviews {
			get { return subviews.ToArray (); }
		}

		public virtual UIColor TintColor { get; set; }

		public virtual bool TranslatesAutoresizingMaskIntoConstraints { get; set; } = true;

		public NSLayoutYAxisAnchor TopAnchor {
			get { return new NSLayoutYAxisAnchor (this, "Top"); }
		}

		public NSLayoutXAxisAnchor LeftAnchor {
			get { return new NSLayoutXAxisAnchor (this, "Left"); }
		}

		public NSLayoutXAxisAnchor RightAnchor {
			get { return new NSLayoutXAxisAnchor (this, "Right"); }
		}

		public NSLayoutYAxisAnchor BottomAnchor {
			get { return new NSLayoutYAxisAnchor (this, "Bottom"); }
		}

		public virtual void AddSubview (UIView view)
		{
			view.RemoveFromSuperview ();
			subviews.Add (view);
			view.Superview = this;
		}

		public virtual void RemoveFromSuperview ()
		{
			Superview?.subviews.Remove (this);
			Superview = null;
		}

		/// <summary>The view's own coordinates: its frame's size at the origin.</summary>
		public virtual CGRect Bounds {
			get { return new CGRect (0, 0, Frame.Width, Frame.Height); }
			set { Frame = new CGRect (Frame.X, Frame.Y, value.Width, value.Height); }
		}

		public virtual CALayer Layer { get; } = new CALayer ();

		public virtual nfloat Alpha { get; set; } = 1;

		public virtual bool ClipsToBounds { get; set; }

		public virtual CGAffineTransform Transform { get; set; } = CGAffineTransform.MakeIdentity ();

		public virtual nint Tag { get; set; }

		public virtual UIEdgeInsets LayoutMargins { get; set; }

		public NSLayoutXAxisAnchor LeadingAnchor {
			get { return new NSLayoutXAxisAnchor (this, "Leading"); }
		}

		public NSLayoutXAxisAnchor CenterXAnchor {
			get { return new NSLayoutXAxisAnchor (this, "CenterX"); }
		}

		public NSLayoutYAxisAnchor CenterYAnchor {
			get { return new NSLayoutYAxisAnchor (this, "CenterY"); }
		}

		public NSLayoutDimension WidthAnchor {
			get { return new NSLayoutDimension (this, "Width"); }
		}

		public NSLayoutDimension HeightAnchor {
			get { return new NSLayoutDimension (this, "Height"); }
		}

		/// <summary>The size that fits the view: with nothing laid out, its own.</summary>
		public virtual CGSize SizeThatFits (CGSize size)
		{
			return Frame.Size;
		}

		/// <summary>The view is to be drawn again; the stand-in draws nothing.</summary>
		public virtual void SetNeedsDisplay ()
		{
		}

		public virtual void Draw (CGRect rect)
		{
		}

		/// <summary>The changes are made at once, as at the end of the animation.</summary>
		public static void Animate (double duration, Action animation)
		{
			animation ();
		}

		/// <summary>
		/// A point of the view in its window's coordinates (direction 1), or a point of the window
		/// in the view's (direction -1): the frames' origins up the superviews.
		/// </summary>
		internal static CGPoint ToWindow (UIView view, CGPoint point, int direction)
		{
			for (UIView v = view; v != null; v = v.Superview)
				point = new CGPoint (point.X + direction * v.Frame.X, point.Y + direction * v.Frame.Y);
			return point;
		}

		public virtual bool UserInteractionEnabled { get; set; } = true;

		readonly List<NSObject> gestureRecognizers = new List<NSObject> ();

		public virtual NSObject[] GestureRecognizers {
			get { return gestureRecognizers.ToArray (); }
		}

		public virtual void AddGestureRecognizer (UITapGestureRecognizer gestureRecognizer)
		{
			gestureRecognizers.Add (gestureRecognizer);
		}

		/// <summary>The centre of the frame, in the superview's coordinates.</summary>
		public virtual CGPoint Center {
			get { return new CGPoint (Frame.X + Frame.Width / 2, Frame.Y + Frame.Height / 2); }
		}

		public virtual UIEdgeInsets AlignmentRectInsets { get; set; }

		public virtual string AccessibilityValue { get; set; }

		/// <summary>Nothing is laid out.</summary>
		public virtual void UpdateConstraints ()
		{
		}

		public virtual void LayoutSubviews ()
		{
		}

		public static bool AnimationsEnabled { get; set; } = true;

		/// <summary>The changes are made at once, and then the completion runs.</summary>
		public static void Animate (double duration, double delay, UIViewAnimationOptions options, Action animation, Action completion)
		{
			animation ();
			completion?.Invoke ();
		}
	}
}
