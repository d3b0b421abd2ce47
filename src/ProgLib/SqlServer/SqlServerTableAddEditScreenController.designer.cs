using Foundation;
using System.CodeDom.Compiler;

namespace ProgLib.SqlServer
{
	partial class SqlServerTableAddEditScreenController
	{
		[Outlet]
		[GeneratedCode ("iOS Designer", "1.0")]
		UIKit.UILabel lblSchema { get; set; }

		[Outlet]
		[GeneratedCode ("iOS Designer", "1.0")]
		UIKit.UILabel lblTable { get; set; }

		[Outlet]
		[GeneratedCode ("iOS Designer", "1.0")]
		UIKit.UIView mainView { get; set; }

		[Outlet]
		[GeneratedCode ("iOS Designer", "1.0")]
		UIKit.UIView schemaView { get; set; }

		[Outlet]
		[GeneratedCode ("iOS Designer", "1.0")]
		UIKit.UISearchBar searchBar { get; set; }

		[Outlet]
		[GeneratedCode ("iOS Designer", "1.0")]
		UIKit.UIView tableView { get; set; }

		[Outlet]
		[GeneratedCode ("iOS Designer", "1.0")]
		UIKit.UIView topView { get; set; }

		[Outlet]
		[GeneratedCode ("iOS Designer", "1.0")]
		UIKit.UITextField txtSchema { get; set; }

		[Outlet]
		[GeneratedCode ("iOS Designer", "1.0")]
		UIKit.UITextField txtTable { get; set; }

		void ReleaseDesignerOutlets ()
		{
			if (lblSchema != null) {
				lblSchema.Dispose ();
				lblSchema = null;
			}

			if (lblTable != null) {
				lblTable.Dispose ();
				lblTable = null;
			}

			if (mainView != null) {
				mainView.Dispose ();
				mainView = null;
			}

			if (schemaView != null) {
				schemaView.Dispose ();
				schemaView = null;
			}

			if (searchBar != null) {
				searchBar.Dispose ();
				searchBar = null;
			}

			if (tableView != null) {
				tableView.Dispose ();
				tableView = null;
			}

			if (topView != null) {
				topView.Dispose ();
				topView = null;
			}

			if (txtSchema != null) {
				txtSchema.Dispose ();
				txtSchema = null;
			}

			if (txtTable != null) {
				txtTable.Dispose ();
				txtTable = null;
			}
		}
	}
}
