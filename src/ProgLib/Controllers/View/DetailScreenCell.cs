using EvviVio.Model.Gui;
using Foundation;
using UIKit;

namespace ProgLib.Controllers.View
{
    /// <summary>
    /// A detail screen's row: one entry field, its value label first, then the input of its kind.
    /// </summary>
    public class DetailScreenCell : UITableViewCell
    {
        public static readonly NSString Key = new NSString("DetailScreenCell");

        public EntryField EntryField { get; set; }
    }
}
