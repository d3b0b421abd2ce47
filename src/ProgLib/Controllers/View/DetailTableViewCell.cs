/*
 * Table cell that widens its text label by 10 points after each layout pass.
 */
using CoreGraphics;
using UIKit;

namespace ProgLib.Controllers.View
{
    public class DetailTableViewCell : UITableViewCell
    {
        public override void LayoutSubviews()
        {
            // The base layout must run first, or it would overwrite the widened frame.
            base.LayoutSubviews();
        
            CGRect frame = this.TextLabel.Frame;
            this.TextLabel.Frame = new CGRect(frame.X, frame.Y, frame.Width + 10.0f, frame.Height);
           
        }
    }
}
