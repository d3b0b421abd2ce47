using Foundation;
using System.CodeDom.Compiler;
using UIKit;
using ProgLib.Controllers.Screen;
using ProgLib.Extensions;
using ProgLib.Controls;
using EvviVio.Model.Screens;
using System.Collections.Generic;
using System.Linq;
using ProgLib.Instruments;
using EvviVio.Model.Views;
using EvviVio.Enumeration;

namespace ProgLib.MySql
{
	[Register("MySqlTableAddEditScreenController")]
	public class MySqlTableAddEditScreenController : GridScreenController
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

		/// <summary>
		/// The screen is a table screen whose data controller lays out its columns; its columns can
		/// be added and edited, and its script sent.
		/// </summary>
		public MySqlTableAddEditScreenController() : base(nameof(MySqlTableAddEditScreenController), null)
		{
			Screen = new TableScreenData { DataController = typeof(MySqlTableAddEditDataController), Addable = true, Editable = true,
				ButtonsType = new[] { ButtonType.Rows, ButtonType.Add, ButtonType.Edit } };
		}

		public TableScreenData TableScreenData => (TableScreenData)Screen;

		/// <summary>Whether the columns were asked for (the data controller's LoadData).</summary>
		public bool AlreadyCreated { get; set; }

		/// <summary>Set when the columns are laid out: the grid shows them.</summary>
		public bool RequestReload
		{
			set
			{
				if (value)
					BeginInvokeOnMainThread(LoadData);
			}
		}

		[Outlet]
		[GeneratedCode("iOS Designer", "1.0")]
		NSLayoutConstraint labelWidthConstraint { get; set; }

		/// <summary>A column of the table view, one each of its rows, kept while the screen is.</summary>
		readonly Dictionary<EvviVio.Model.Table.TableRow, EvviVio.Model.Bridges.Column> columns = new Dictionary<EvviVio.Model.Table.TableRow, EvviVio.Model.Bridges.Column>();

		/// <summary>
		/// The grid shows the table view's rows under the group's headers: each column's name and
		/// its drop-down's type.
		/// </summary>
		new void Load()
		{
			var group = TableScreenData.AddEditButtonGroup;
			var view = (TableView)TableScreenData.GuidWithView[group.TableViewGuid];
			ScreenData.ColumnNames = group.ColumnHeaders;
			ScreenData.ColumnWidths = group.ColumnHeaders.Select(header => 150).ToList();
			DataController.Rows = view.TableRows.Select(row => (object)(columns.TryGetValue(row, out var column) ? column : columns[row] = new EvviVio.Model.Bridges.Column
			{
				Name = row.ColumnHeaderAndData.Values.OfType<string>().FirstOrDefault(),
				Type = row.ColumnHeaderAndData.Values.OfType<DropDown>().FirstOrDefault()?.Text
			})).ToList();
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
			Label.HeaderTitle = Tabs.MySql;
		}
	}
}
