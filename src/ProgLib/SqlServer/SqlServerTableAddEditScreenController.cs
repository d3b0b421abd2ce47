using System.Collections.Generic;
using System.Linq;

using Foundation;
using UIKit;
using ProgLib.Controllers.Screen;
using ProgLib.Instruments;
using EvviVio.Model.Bridges;
using ProgLib.Model;

namespace ProgLib.SqlServer
{
	[Register("SqlServerTableAddEditScreenController")]
	public partial class SqlServerTableAddEditScreenController : GridScreenController
	{
		#region Fields

		/// <summary>
		/// Stays null until LoadData creates the picker.
		/// </summary>
		private UIPickerView schemaPicker;

		private List<string> schemas;

		#endregion

		#region Properties

		/// <summary>The screen names its data controller; Add and Edit of a column are allowed on it.</summary>
		public SqlServerTableAddEditScreenController () : base (nameof (SqlServerTableAddEditScreenController), null)
		{
			Screen = new SqlServerBridgeScreenData { DataController = typeof (SqlServerTableAddEditDataController), Addable = true, Editable = true };
		}

		/// <summary>What the screen does to the column: Add or Modify.</summary>
		public string Action { get; set; }

		public UIView TableView {
			get { return tableView; }
		}

		UIAlertController _alertController = UIAlertController.Create (null, null, UIAlertControllerStyle.Alert);

		void PresentAlert (UIAlertController alertController)
		{
			PresentViewController (alertController, true, null);
		}

		/// <summary>The grid shows the table's columns, in its columns, as the data controller last loaded them.</summary>
		void LoadTable ()
		{
			if (ScreenData?.DataTable == null)
				return;
			DataController.Rows = ScreenData.DataTable.Rows.Cast<object> ().ToList ();
			ChangeRowView ();
			LocalLoadData ();
		}

		/// <summary>
		/// This screen has no pager label and no label width constraint, so both return null.
		/// </summary>
		public override UILabel LabelPager {
			get { return null; }
		}

		public override NSLayoutConstraint LabelWidthConstraint {
			get { return null; }
		}

		public override UISearchBar SearchBar {
			get { return searchBar; }
		}

		public override UIView MainView {
			get { return mainView; }
		}

		public UITextField Table {
			get { return txtTable; }
		}

		public string TableName {
			get { return txtTable.Text; }
			set { txtTable.Text = value; }
		}

		public string SchemaName {
			set { txtSchema.Text = value; }
		}

		#endregion

		#region Methods

		private void InitSchemaSpinner ()
		{
            // Only sets the Go return key on the table field. The schema picker is built in
            // LoadData.
            this.txtTable.ReturnKeyType = UIReturnKeyType.Go;
		}

		public override void ApplyTheme ()
		{
			base.ApplyTheme ();

			Theme theme = ProgLibApplication.CurrentApplication.Theme;
			
			topView.BackgroundColor = theme.LabelColor;
			lblTable.TextColor = theme.TintColor;
			txtTable.TextColor = theme.TintColor;
			schemaView.BackgroundColor = theme.LabelColor;
			lblSchema.TextColor = theme.TintColor;
			txtSchema.TextColor = theme.TintColor;

			searchBar.Layer.BorderColor = theme.BarColor.CGColor;
			searchBar.Layer.BorderWidth = 2;
			((UITextField)searchBar.ValueForKey((NSString)"searchField")).TextColor = theme.TintColor;

			NavigationController.NavigationBar.BarTintColor = theme.BarColor;
			NavigationController.NavigationBar.TintColor = theme.TintColor;
			NavigationController.NavigationBar.TitleTextAttributes = new UIStringAttributes () { ForegroundColor = theme.TintColor };

			// Every theme application also runs LoadTable.
			LoadTable ();
		}

		public List<string> Schemas {
			set { schemas = value; }
		}

		public override void LoadData ()
		{
			InitSchemaSpinner ();

			// Overwrites any list assigned through Schemas.
			schemas = new List<string> { "opa1", "opa2" };

			schemaPicker = new UIPickerView ();
			
			// Populate list
			SchemaPickerModel model = new SchemaPickerModel (schemas, txtSchema);
			model.Values = schemas;
			
			// when value is Selected
			model.ValueChanged += (object sender, PickerChangedEventArgs e) => {
				// txtSchema is custom text box defined in .designer.cs file
				this.txtSchema.Text = e.SelectedValue;
				
				// close the picker
				this.schemaPicker.RemoveFromSuperview ();
			};
			
			// Set the Picker model
			this.schemaPicker.Model = model;
			
			// Setting InputView makes the picker replace the keyboard when txtSchema is edited.
			this.txtSchema.InputView = schemaPicker;
			
			UIToolbar toolbar = new UIToolbar {
				BarStyle = UIBarStyle.Black,
				Translucent = true
			};
			toolbar.SizeToFit ();
			
			// Create a 'done' button for the PickerView
			UIBarButtonItem doneButton = new UIBarButtonItem ("Done", UIBarButtonItemStyle.Plain, (sender, e) => {
				this.txtSchema.Text = model.SelectedValue;
				this.schemaPicker.RemoveFromSuperview ();
			});
			
			toolbar.SetItems (new UIBarButtonItem[]{ doneButton }, true);

			this.txtSchema.InputAccessoryView = toolbar;

			LoadTable ();
		}

		public override void SetTitle ()
		{
		}

		private void LoadSchema ()
		{
			// An empty list makes First throw. A single schema is written straight into the field
			// and LoadTable is skipped.
			if (schemas.Count < 2) {
				this.txtSchema.Text = schemas.First ();
				return;
			}

			LoadTable ();
		}

		private void TablesLoaded (BridgeResponse bridgeResponse)
		{
			// The failure text is shown in an alert and no rows are read.
			if (!string.IsNullOrEmpty (bridgeResponse.Failure)) {
				_alertController.Message = bridgeResponse.Failure;

				PresentAlert (_alertController);

				return;
			}

			// Single takes precedence, and Matrix is read only when Single is null.
			List<Row> rows = bridgeResponse.Single == null ? bridgeResponse.Matrix.List () : bridgeResponse.Single.List ();

			List<Table>tables = new List<Table> ();
			
			foreach (var item in rows) {
				var table = new Table ();

				table.SetNameFromRow (item);

				tables.Add (table);
			}
		}

		#endregion
	}
}
