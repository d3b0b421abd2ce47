/*
 * An overlay view that tells touches ending on its panel apart from touches ending elsewhere. The
 * panel is a 200-point square with four numbered corner labels. By default the overlay covers the
 * whole screen. TouchesEnded calls the inside or outside action. Either action may be unset, and a
 * tap is then ignored.
 */
using System;
using System.Linq;
using CoreGraphics;
using Foundation;
using ProgLib.Utility;
using UIKit;

namespace ProgLib.Controllers.View
{
    public class TouchView : UIView
    {
        Action touchOutside;
        Action touchInside;

        /// <summary>
        /// A touch view over the whole screen.
        /// </summary>
        public TouchView() : this(UIScreen.MainScreen.Bounds)
        {
        }

        public TouchView(CGRect frame) : base(frame)
        {
            var subView = new UIView(CGRect.Empty);
            // The panel's right edge lines up with the screen's right edge, 240 points from the
            // top. On a 375-point-wide screen it spans x 175 to 375.
            subView.Frame = new CGRect(iOSHelper.ScreenWidth - 200, 240, 200, 200);
            subView.BackgroundColor = UIColor.LightGray;
            subView.Layer.BorderColor = UIColor.DarkGray.CGColor;
            subView.Layer.BorderWidth = 2;
            subView.Layer.CornerRadius = 5;
            AddSubview(subView);

            // Each corner label is a 20-point square inset 15 points from the panel's edges. On
            // the 200-point panel the far labels start at 165, so they end at 185.
            var label1 = new UILabel(new CGRect(15, 15, 20, 20));
            label1.Text = "1";
            label1.BackgroundColor = UIColor.LightGray;
            label1.TextAlignment = UITextAlignment.Center;
            label1.Layer.BorderColor = UIColor.DarkGray.CGColor;
            label1.Layer.BorderWidth = 2;
            label1.Layer.CornerRadius = 4;
            subView.AddSubview(label1);

            var label2 = new UILabel(new CGRect(subView.Frame.Width - 35, 15, 20, 20));
            label2.Text = "2";
            label2.BackgroundColor = UIColor.LightGray;
            label2.TextAlignment = UITextAlignment.Center;
            label2.Layer.BorderColor = UIColor.DarkGray.CGColor;
            label2.Layer.BorderWidth = 2;
            label2.Layer.CornerRadius = 4;
            subView.AddSubview(label2);

            var label3 = new UILabel(new CGRect(15, subView.Frame.Height - 35, 20, 20));
            label3.Text = "3";
            label3.BackgroundColor = UIColor.LightGray;
            label3.TextAlignment = UITextAlignment.Center;
            label3.Layer.BorderColor = UIColor.DarkGray.CGColor;
            label3.Layer.BorderWidth = 2;
            label3.Layer.CornerRadius = 4;
            subView.AddSubview(label3);

            var label4 = new UILabel(new CGRect(subView.Frame.Width - 35, subView.Frame.Height - 35, 20, 20));
            label4.Text = "4";
            label4.BackgroundColor = UIColor.LightGray;
            label4.TextAlignment = UITextAlignment.Center;
            label4.Layer.BorderColor = UIColor.DarkGray.CGColor;
            label4.Layer.BorderWidth = 2;
            label4.Layer.CornerRadius = 4;
            subView.AddSubview(label4);
        }


        /// <summary>
        /// Both actions can only be set, and either may be left null.
        /// </summary>
        public Action TouchOutside
        {
            set => touchOutside = value;
        }

        public Action TouchInside
        {
            set => touchInside = value;
        }

        /// <summary>
        /// Whether the view takes touches.
        /// </summary>
        public bool Interactable
        {
            // When set to false, the view stops receiving touches, so neither action fires.
            set => UserInteractionEnabled = value;
        }

        /// <summary>
        /// A touch that ends on the panel, or another view on this one, is inside; any other is
        /// outside.
        /// </summary>
        public override void TouchesEnded(NSSet touches, UIEvent evt)
        {
            // Only one touch of the set is checked, even when several end together.
            var touch = (UITouch)touches.AnyObject;
            // Only direct subviews are tested, which here means the panel. A touch on a corner
            // label still counts as inside, because the labels lie within the panel's frame.
            if (Subviews.Any(view => view.Frame.Contains(touch.LocationInView(this))))
                touchInside?.Invoke();
            else
                touchOutside?.Invoke();
        }
    }
}
