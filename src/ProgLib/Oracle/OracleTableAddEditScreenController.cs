using System.Linq;
using Foundation;
using System.CodeDom.Compiler;
using UIKit;
using ProgLib.Controllers.Screen;
using ProgLib.Extensions;
using ProgLib.Controls;
using ProgLib.Instruments;

namespace ProgLib.Oracle
{
	[Register("OracleTableAddEditScreenController")]
	public class OracleTableAddEditScreenController : GridScreenController
	{
		private UILabel _labelTable;
		private UIView _topView;
        private UISearchBar _searchBar;
		private UIView _tableView;
		private UITextField _textTable;
		private UIView _mainView;

		public UITextField Table => _textTable;
		public override UILabel LabelPager => _labelTable;
		public override NSLayoutConstraint LabelWidthConstraint => labelWidthConstraint;
		public override UISearchBar SearchBar => _searchBar;
		public override UIView MainView => _mainView;

		public string TableName { set => _textTable.Text = value; }

		/// <summary>The screen names its data controller; Add and Edit of a column are allowed on it.</summary>
		public OracleTableAddEditScreenController() : base(nameof(OracleTableAddEditScreenController), null)
		{
			Screen = new OracleBridgeScreenData { DataController = typeof(OracleTableAddEditDataController), Addable = true, Editable = true };
		}

		/// <summary>What the screen does to the column: Add or Modify.</summary>
		public string Action { get; set; }

		public UIView TableView => _tableView;

		[Outlet]
		[GeneratedCode("iOS Designer", "1.0")]
		NSLayoutConstraint labelWidthConstraint { get; set; }

		/// <summary>The grid shows the table's columns as the data controller last loaded them.</summary>
		new void Load()
		{
			if (ScreenData?.DataTable == null)
				return;
			DataController.Rows = ScreenData.DataTable.Rows.Cast<object>().ToList();
			ChangeRowView();
			LocalLoadData();
		}

		public override void ApplyTheme()
		{
			_labelTable.SetStyle(ControlType.GridView, Theme.ThemeScheme, Theme.RowID);
			_mainView.SetStyle(ControlType.GridView, Theme.ThemeScheme, Theme.RowID);
			_searchBar.SetStyle(ControlType.GridView, Theme.ThemeScheme, Theme.RowID);
			_tableView.SetStyle(ControlType.GridView, Theme.ThemeScheme, Theme.RowID);
			_textTable.SetStyle(ControlType.GridView, Theme.ThemeScheme, Theme.PropControlSpan);
			_topView.SetStyle(ControlType.GridView, Theme.ThemeScheme, Theme.RowID);
		}

		void ReleaseDesignerOutlets()
		{
			if (_labelTable != null) {
				_labelTable.Dispose ();
				_labelTable = null;
			}

			if (_mainView != null) {
				_mainView.Dispose ();
				_mainView = null;
			}

			if (_searchBar != null) {
				_searchBar.Dispose ();
				_searchBar = null;
			}

			if (_tableView != null) {
				_tableView.Dispose ();
				_tableView = null;
			}

			if (_textTable != null) {
				_textTable.Dispose ();
				_textTable = null;
			}

			if (_topView != null) {
				_topView.Dispose ();
				_topView = null;
			}
		}

		[Outlet]
		[GeneratedCode("iOS Designer", "1.0")]
		private UILabel labelTable
		{ 
			set
			{
				_labelTable = value;
				_labelTable.Text = Label.Table;
			}
		}

		[Outlet]
		[GeneratedCode("iOS Designer", "1.0")]
		private UIView mainView
		{ 
			set
			{
				_mainView = value;
			}
		}

		[Outlet]
		[GeneratedCode("iOS Designer", "1.0")]
		private UISearchBar searchBar
		{ 
			set
			{
				_searchBar = value;
			}
		}

		[Outlet]
		[GeneratedCode("iOS Designer", "1.0")]
		private UIView tableView
		{ 
			set
			{
				_tableView = value;
			}
		}

		[Outlet]
		[GeneratedCode("iOS Designer", "1.0")]
		private UITextField textTable
		{ 
			set
			{
				_textTable = value;
                _textTable.RightView = _topView;
			}
		}

		[Outlet]
		[GeneratedCode("iOS Designer", "1.0")]
		private UIView topView
		{ 
			set
			{
				_topView = value;
                _topView.RemoveFromSuperview();
				_topView.Hidden = true;
                _topView.Frame = new CoreGraphics.CGRect(0, 0, 90, 46);
			}
		}

		public override void LoadData()
		{
			Load();
		}

        public override void SetTitle()
		{
			Label.HeaderTitle = Tabs.Oracle;
		}
	}
}
