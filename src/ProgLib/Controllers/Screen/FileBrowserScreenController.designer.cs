using System.CodeDom.Compiler;
using Foundation;
using UIKit;

namespace ProgLib.Controllers.Screen
{
    partial class FileBrowserScreenController
    {
        [Outlet]
        [GeneratedCode ("iOS Designer", "1.0")]
        UIButton buttonSave { get; set; }

        [Outlet]
        [GeneratedCode ("iOS Designer", "1.0")]
        UILabel labelPager { get; set; }

        [Outlet]
        [GeneratedCode ("iOS Designer", "1.0")]
        NSLayoutConstraint labelWidthConstraint { get; set; }

        [Outlet]
        [GeneratedCode ("iOS Designer", "1.0")]
        UIView mainView { get; set; }

        [Outlet]
        [GeneratedCode ("iOS Designer", "1.0")]
        UISearchBar searchBar { get; set; }

        [Outlet]
        [GeneratedCode ("iOS Designer", "1.0")]
        UITextField txtFileName { get; set; }
    }
}
