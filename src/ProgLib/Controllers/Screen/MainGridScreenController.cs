using System.CodeDom.Compiler;
using Foundation;
using UIKit;

namespace ProgLib.Controllers.Screen
{
	[Register ("MainGridScreenController")]
	public class MainGridScreenController : GridScreenController
	{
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
        NSLayoutConstraint mainViewLeadingConstraint { get; set; }

	    [Outlet]
        [GeneratedCode ("iOS Designer", "1.0")]
        UISearchBar searchBar { get; set; }

        [Outlet]
        [GeneratedCode ("iOS Designer", "1.0")]
        UIView topView { get; set; }

        public MainGridScreenController() : base("MainGridScreenController", null)
        {
        }

        public override UILabel LabelPager
        {
            get
            {
                return labelPager;
            }
        }

        public override NSLayoutConstraint LabelWidthConstraint
        {
            get
            {
                return labelWidthConstraint;
            }
        }

        public override UISearchBar SearchBar
        {
            get
            {
                return searchBar;
            }
        }

        public override UIView MainView
        {
            get
            {
                return mainView;
            }
        }

        public override void ApplyTheme()
        {
            this.View.BackgroundColor = UIColor.Clear;
        }

        public override void ViewDidLayoutSubviews()
        {
            base.ViewDidLayoutSubviews();
        }

		void ReleaseDesignerOutlets ()
		{
            if (labelPager != null) {
				labelPager.Dispose ();
				labelPager = null;
			}
            if (labelWidthConstraint != null) {
				labelWidthConstraint.Dispose ();
				labelWidthConstraint = null;
			}
            if (mainView != null) {
				mainView.Dispose ();
				mainView = null;
			}
            if (mainViewLeadingConstraint != null) {
				mainViewLeadingConstraint.Dispose ();
				mainViewLeadingConstraint = null;
			}
            if (searchBar != null) {
				searchBar.Dispose ();
				searchBar = null;
            }
            if (topView != null)
            {
                topView.Dispose();
                topView = null;
            }
        }
	}
}
