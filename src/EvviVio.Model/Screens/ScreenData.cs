using System;
using System.Linq;

using EvviVio.Enumeration;
using EvviVio.Instruments;

namespace EvviVio.Model.Screens
{
    /// <summary>
    /// Adds the bridge settings to a screen definition.
    /// </summary>
    public class BridgeScreenData : ScreenData
	{
		private string _BridgeType;
        private string _BridgeMethod;
        private string _DetermineBridgeParameters;
        private string _TitleField;
        private string _BridgeEntity;
        /// <summary>
        /// Each element names one field. An empty array and null are stored as given, with no check
        /// here.
        /// </summary>
        private string[] _KeyFields;
        /// <summary>
        /// This is the generic OrderedDictionary from EvviVio.Instruments, not the non-generic
        /// one in System.Collections.Specialized.
        /// </summary>
        private OrderedDictionary<string, string> _BridgeParameters;
        private string _DetermineChildScreen;
        private string _SelectMethod;
        private string _ToolbarMethod;
        private ShowButtons _ShowButtons;
        private string _TableName;
        /// <summary>
        /// Runs the empty base constructor, so every base field keeps its default (null or false)
        /// until set.
        /// </summary>
        public BridgeScreenData() : base() { }
        public string BridgeType { set => _BridgeType = value; }
        public string BridgeMethod { set => _BridgeMethod = value; }
        public string DetermineBridgeParameters { set => _DetermineBridgeParameters = value; }
        public string TitleField { set => _TitleField = value; }
        public string BridgeEntity { set => _BridgeEntity = value; }
        public string[] KeyFields { set => _KeyFields = value; }
        public OrderedDictionary<string, string> BridgeParameters { set => _BridgeParameters = value; }
        public string DetermineChildScreen { get => _DetermineChildScreen; set => _DetermineChildScreen = value; }
        public string SelectMethod { set => _SelectMethod = value; }
        public string ToolbarMethod { set => _ToolbarMethod = value; }
        /// <summary>
        /// A server kind's grid: its table data, the row selected in it, its columns by name (the
        /// column labels) and widths, the theme's name, the table it is of and its properties.
        /// </summary>
        public TableData DataTable { get; set; }
        public int SelectedRow { get; set; }
        public System.Collections.Generic.List<string> ColumnNames { get; set; }
        public System.Collections.Generic.List<string> ColumnLabels => ColumnNames;
        public System.Collections.Generic.List<int> ColumnWidths { get; set; }
        public string Theme { get; set; }
        /// <summary>The table the screen is of: the one set, else the selected row's (its Name).</summary>
        public string TableName
        {
            get => _TableName ?? (DataTable?.Rows.Count > SelectedRow ? System.Collections.Generic.CollectionExtensions.GetValueOrDefault(DataTable.Rows[SelectedRow], "Name")?.ToString() : null);
            set => _TableName = value;
        }
        public Properties Properties { get; set; } = new Properties();
        /// <summary>
        /// The toolbar's buttons as flags; they are the screen's buttons (ButtonsType), View being
        /// the rows' layout (Rows).
        /// </summary>
        public ShowButtons ShowButtons
        {
            get => _ShowButtons;
            set
            {
                _ShowButtons = value;
                ButtonsType = new[] { (ShowButtons.View, ButtonType.Rows), (ShowButtons.Help, ButtonType.Help), (ShowButtons.Query, ButtonType.Query), (ShowButtons.Add, ButtonType.Add), (ShowButtons.Edit, ButtonType.Edit) }
                    .Where(button => value.HasFlag(button.Item1)).Select(button => button.Item2).ToArray();
            }
        }
    }

	/// <summary>
	/// Describes one screen. Every property stores its value without checks; anything never set
	/// stays null or false.
	/// </summary>
	public class ScreenData
    {
        private string _Application;
        private string _Screen;
        private string _Title;
        private string _ChildScreen;
        /// <summary>
        /// These hold Type objects rather than instances, so creating the controller, row views and
        /// screens happens elsewhere.
        /// </summary>
        private Type _DataController;
        private Type _RowView;
        private Type _AlternateRowView;
        private Type _MainScreen;
        private bool _ContentIsMenu;
        private string _Id;
        private string _Image;
        /// <summary>
        /// Kept apart from _ChildScreen. Setting one never changes the other.
        /// </summary>
        private System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<ButtonType, string>> _ChildScreens;
        private Type _DetailScreen;
        private ButtonType[] _ButtonsType;
        private bool _Disclosure;
        public ScreenData() { }
        public string Application { set => _Application = value; }
        public string Screen { set => _Screen = value; }
        public string Title { get => _Title; set => _Title = value; }
        public string ChildScreen { set => _ChildScreen = value; }
        public Type DataController { get => _DataController; set => _DataController = value; }
        public Type RowView { get => _RowView; set => _RowView = value; }
        public Type AlternateRowView { get => _AlternateRowView; set => _AlternateRowView = value; }
        public Type MainScreen { set => _MainScreen = value; }
        public bool ContentIsMenu { set => _ContentIsMenu = value; }
        public string Id { set => _Id = value; }
        public string Image { set => _Image = value; }
        /// <summary>
        /// The screen shown after a button: the button and "Screen.Action" (see ShowNextScreen).
        /// </summary>
        public System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<ButtonType, string>> ChildScreens { get => _ChildScreens; set => _ChildScreens = value; }
        public Type DetailScreen { set => _DetailScreen = value; }
        public ButtonType[] ButtonsType { get => _ButtonsType; set => _ButtonsType = value; }
        public bool Disclosure { set => _Disclosure = value; }
        public ScreenProperties ScreenProperties { get; set; }
        /// <summary>
        /// What the screen's set allows: new rows, edits (with the form's fields and whether each
        /// can be edited), whether it changed since it was read, and a search among its own rows.
        /// </summary>
        public bool Addable { get; set; }
        public bool Editable { get; set; }
        public bool IsChanged { get; set; }
        public bool LocalDataSource { get; set; }
        public System.Collections.Generic.List<EvviVio.Model.Gui.EntryField> FormDefinition { get; set; } = new System.Collections.Generic.List<EvviVio.Model.Gui.EntryField>();
        public bool IsFormFieldEditable(EvviVio.Model.Gui.EntryField field) => field.Editable;
    }

    /// <summary>
    /// How a screen's toolbar closes it: its default navigation ("none" for none) and whether it
    /// shows a home button.
    /// </summary>
    public class ScreenProperties
    {
        public string DefaultNavigation { get; set; }
        public bool HomeButton { get; set; }
    }
}
