/*
 * A bar button item that shows an image in a fixed 30-point UIButton. It hands itself to a
 * callback when the button is tapped. A button can be built from a ButtonType or from an integer
 * tag. With a tag, its type is Unknown. Setting ButtonType can change the button's content insets.
 */
using System;
using ProgLib.Utility;
using EvviVio.Enumeration;


using UIKit;

namespace ProgLib.Controls
{
    public sealed class ToolbarButton : UIBarButtonItem
    {
        private UIButton button;
        private ButtonType type;
        public ToolbarButton(string image, Action<ToolbarButton> onTouch, ButtonType buttonType)
        {
            // Width and height constraints hold the button at 30 by 30 points.
            button = new UIButton(new CoreGraphics.CGRect(0, 0, 30, 30));
            type = buttonType;
            button.WidthAnchor.ConstraintEqualTo(30).Active = true;
            button.HeightAnchor.ConstraintEqualTo(30).Active = true;
            button.TintColor = iOSHelper.ActivityText;
            button.SetImage(ColorHelper.GetImage(image), UIControlState.Normal);
            // The default insets are set before ButtonType. That order lets a Back type's own
            // insets replace them; the other way round, the defaults would overwrite them.
            button.ContentEdgeInsets = new UIKit.UIEdgeInsets(5, 4, 5, 2);
            ButtonType = buttonType;
            CustomView = button;
           
            
            button.TouchUpInside += (s, e) =>
            {
                // The bar item itself is passed to the callback, so the handler can read its
                // ButtonType and ScreenController.
                onTouch(this);
                
            };
        }

        public ToolbarButton(string image, Action<ToolbarButton> onTouch, int tag)
        {
            // The tag goes onto the inner UIButton, not onto the bar item.
            button = new UIButton(new CoreGraphics.CGRect(0, 0, 30, 30)) { Tag = tag };
            // Both the field and the property become Unknown, which leaves the default insets
            // below unchanged.
            type = 
            ButtonType = ButtonType.Unknown;
            button.WidthAnchor.ConstraintEqualTo(30).Active = true;
            button.HeightAnchor.ConstraintEqualTo(30).Active = true;
            button.TintColor = iOSHelper.ActivityText;
            button.SetImage(ColorHelper.GetImage(image), UIControlState.Normal);
            button.ContentEdgeInsets = new UIKit.UIEdgeInsets(5, 4, 5, 2);
            CustomView = button;
            button.TouchUpInside += (s, e) => { onTouch(this); };
        }
        
        /// <summary>The screen whose toolbar shows the button.</summary>
        public UIViewController ScreenController { get; set; }

        public ButtonType ButtonType
        {
            get => type;
            set
            {
                type = value;
              

                // Only Back changes the insets, to 6 points above and below and 10 at each side.
                // Every other type keeps the insets the button already has.
                switch (value)
                {
                    case ButtonType.Back:
                        button.ContentEdgeInsets = new UIKit.UIEdgeInsets(6, 10, 6, 10);
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>The button the bar item shows.</summary>
        public UIButton Button => button;
    }
}
