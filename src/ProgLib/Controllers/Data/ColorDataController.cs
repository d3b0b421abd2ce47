/*
 * Lists the colours of one named dictionary, read from a JSON file in the app bundle, as a
 * one-column grid where the user can add, edit and delete them. LoadData(parent) takes the
 * dictionary name from the parent's details. LoadColorDictionary then fills the static Colors list
 * with that dictionary's entries, sorted by OrdinalPosition, and the grid gets the list as its
 * rows. Colors and the last loaded name are static, so all instances share them. The touch
 * handlers either open a ColorDetailScreenController or change Colors in place and reload the
 * grid.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

using ProgLib.Generic;
using ProgLib.Model;

using EvviVio.Model;

using UIKit;
using ProgLib.Controllers.Detail;
using BrideDex.MacrosLib;
using ThemeColor = EvviVio.Model.Database.ThemeColor;

namespace ProgLib.Controllers.Data
{
	public class ColorDataController : TableDataController
	{
        /// <summary>
        /// Name of the dictionary last loaded by any instance; each load overwrites it.
        /// </summary>
        static string sharedColorDictionary;
        string colorDictionary;

        public string ColorDictionary
        { set { colorDictionary = value; } }

        /// <summary>
        /// The colours shown, of the dictionary last loaded; the file of colour dictionaries, beside
        /// the app.
        /// </summary>
        public static BindingList<DbRecord> Colors { get; set; } = new BindingList<DbRecord>();

        public static string ColorDictionaryLocator { get; set; } = Foundation.NSBundle.MainBundle.ResourcePath + "/ColorDictionary.json";

        /// <summary>The dictionary shown, and whether a colour has been chosen.</summary>
        public string DatabaseName { get; set; }

        public bool IsColorSelected { get; set; }

        /// <summary>The grid's rows, and the selected one's place among the colours.</summary>
        public UICollectionView TableView => GridScreenController.GridView;

        /// <summary>
        /// Position in Colors of the grid's selected record, or -1 when nothing is selected or the
        /// record is not in Colors; Edit and Delete need a selection.
        /// </summary>
        public int RowIndexPath => Colors.IndexOf(GridScreenController.GridView.SelectedItem<DbRecord>());

        /// <summary>Each row the grid shows, as its place among the colours.</summary>
        protected int[] rowsToColors => GridScreenController.GridView.PageRows.Select(row => Colors.IndexOf((DbRecord)row)).ToArray();

        /// <summary>The dictionary's colours become the grid's rows.</summary>
        void LoadData()
        {
            LoadColorDictionary();
            // Rows is handed the Colors list itself, which the touch handlers later change in
            // place.
            Rows = Colors;
        }

        public override List<string> ColumnHeaders
        {
            get
            {
                return new List<string> { "Color" };
            }
        }

        public override List<int> ColumnWidths
        {
            get {
                return new List<int> { 1 };
            }
        }

        public override List<string> ColumnNames
        {
            get {
                return new List<string> { "Description" };
            }
        }

        public static void InitColors()
        {
            Colors = new BindingList<DbRecord>
            {
                new ThemeColor
                {
                    ColorDictionary = "Color",
                    ColorKey = "1",
                    Description = "Red Color",
                    Metadata="DarkMagenta",
                    OrdinalPosition=1,
                    TableName= "Color",
                    Value="FFFF0000"
                }
            };
        }

        [Foreign(ignore =true)]
       public override void LoadData(Model.Parent parent)
        {
            base.LoadData(parent);
            // The name must be set before the load below, which looks up Colors by it; Details
            // that is not a string gives null.
            ColorDictionary = parent.Details as string;
            LoadData();
            TableView.SetEditing(false, false);
        }

        async void LoadColorDictionary()
        {
            IDictionary<string, ThemeColorDictionary> colorDic = new Helpers().DeserializedColorDictionary(ProgLib.Controllers.Data.ColorDataController.ColorDictionaryLocator);
            if (!string.IsNullOrEmpty(sharedColorDictionary))
            {
                if (sharedColorDictionary == colorDictionary)
                {
                    Colors.Clear();
                }
            }
            sharedColorDictionary = colorDictionary;

            Colors.Clear();
            // A name absent from the file makes this lookup throw KeyNotFoundException.
            foreach (KeyValuePair<string, ThemeColor> pair in colorDic[colorDictionary])
            {
                Colors.Add(pair.Value);
            }

            #region Colors linq extension method
            // Sorted into a copy and written back slot by slot, so Colors stays the same list the
            // grid was given; positions 3, 1, 2 come back as 1, 2, 3.
            var copyColors = Colors.OrderBy(e => { return (int)Util.Convert<int>(e.GetProperty("OrdinalPosition")); }).ToList();

            for (int j = 0; j < copyColors.Count; j++)
            {
                Colors[j] = copyColors[j];
            }
            #endregion

            DatabaseName = colorDictionary;
		}

		/// <summary>
		/// Only records the name; it does not read the file or change Colors.
		/// </summary>
		public void LoadColorDictionary(string database)
		{
			DatabaseName = database;
		}

		public override void DatabaseTouched(ProgLib.Controls.ToolbarButton button)
		{
			base.DatabaseTouched (button);

            // Rereads the current dictionary, dropping any rows added or deleted since the last
            // load.
            LoadColorDictionary();
		}

		public override void ApplyTouched()
		{
			Dispose();
		}

		public override void AddTouched()
		{
			// The new colour is not put into Colors here.
			PushScreenEvent.Send(new ColorDetailScreenController(new ThemeColor()));
		}

		public override void EditTouched()
		{

            PushScreenEvent.Send(new ColorDetailScreenController(Colors[RowIndexPath] as ThemeColor));
			TableView.SetEditing(false, false);				
		}

		public override void DeleteTouched()
		{
			Colors.RemoveAt(RowIndexPath);
			TableView.ReloadData();
			TableView.SetEditing(false, false);

		}

		public override void AddRow()
		{
            // A blank colour tagged with the current dictionary name is added at the end of
            // Colors.
            Colors.Add(new ThemeColor() { ColorDictionary = colorDictionary });
			TableView.ReloadData();
			TableView.SetEditing(false, false);
		}

        /// <summary>
        /// index is taken as a position in Colors itself.
        /// </summary>
        public override void TapOnDisclosure(int index)
        {
            PushScreenEvent.Send(new ColorDetailScreenController(Colors[index] as ThemeColor));
            IsColorSelected = false;
        }

    }
}
