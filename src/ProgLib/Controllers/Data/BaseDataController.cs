/*
 * Holds a grid screen's rows, its column layout and its search state, and routes every toolbar
 * button to an overridable handler. The screen controller is held only weakly. Columns are built
 * once, on first read, by pairing ColumnHeaders, ColumnNames and ColumnWidths by position, and the
 * result is cached. Data turns each row into texts: ValueOf reads the value and FormatColumns
 * formats it. Search asks the server through ServerService and fills SearchRows from a list
 * answer, while SetSearchRows filters the loaded Rows locally. Each lowercase button method
 * forwards to a virtual *Touched handler, and most of those handlers are empty here so that
 * subclasses can override them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using EvviVio.Enumeration;
using ProgLib.Controls;
using ProgLib.Interfaces;
using ProgLib.Model;
using EvviVio.Model.Bridges;
using ProgLib.Controllers.Screen;

namespace ProgLib.Controllers.Data
{
	public partial class BaseDataController : IToolbarAction
	{
	    /// <summary>
	    /// Held weakly so this controller does not keep its screen alive. The getter gives null
	    /// when nothing was set or the screen has been collected.
	    /// </summary>
	    WeakReference<BaseScreenController> screenControllerReference = null;

        public BaseDataController()
        {
        }

        public BaseDataController(BaseScreenController screenController)
        {
            ScreenController = screenController;
        }

        /// <summary>
        /// Each set wraps the value in a new weak reference, so setting null leaves a reference
        /// whose target is null.
        /// </summary>
        public BaseScreenController ScreenController
        {
            protected internal get
            {
                BaseScreenController screenController = null;
                if (screenControllerReference != null)
                    screenControllerReference.TryGetTarget(out screenController);
                return screenController;
            }
            set
            {
                screenControllerReference = new WeakReference<BaseScreenController>(value);
            }
        }

        /// <summary>
        /// Write-only from outside; the private getter leaves reading to this class.
        /// </summary>
        public object Response { set; private get; }
        public EvviVio.Model.Bridges.Table Table { set; private get; }
        /// <summary>
        /// Backing field of Rows. It is null until data is loaded, and BaseGridCanBeShown tests
        /// exactly that.
        /// </summary>
        IList rows = null;
        /// <summary>
        /// Cache that Columns fills on its first read. Nothing in this file resets it, so later
        /// changes to the column lists are not picked up.
        /// </summary>
        List<Column> columns = null;
        protected object bridgeResponse = null;
        public List<Filter> Filters { set; private get; }
        public List<Sort> Sorts { set; private get; }
        public bool QueryChanged { set; private get; }
        /// <summary>
        /// Matches of the last search, as a list that the SearchRow setter builds.
        /// </summary>
        public List<object> SearchRows { set; get; }

		public IList Rows
		{
			get { return rows; }
			set
			{
				rows = value;
			}
		}

        /// <summary>
        /// Write-only. It copies any IList into a new List&lt;object&gt; in SearchRows; null leaves
        /// SearchRows null.
        /// </summary>
        public IList SearchRow
        {
            set
            {
                SearchRows = value?.Cast<object>().ToList();
            }
        }
 
		public object ExtraData { set; private get; }
						
		public MatrixResponse MatrixResponse { get; private set; }
        public bool SearchActive { get; set; }
        public string SearchText { protected get; set; }
        public SingleResponse SingleResponse { get; private set; }

		/// <summary>
		/// Defaults describe a single "Name" column. Headers, names and widths are matched by
		/// position, so an override must keep all three the same length.
		/// </summary>
		public virtual List<string> ColumnHeaders
		{
			get
			{
				return new List<string> { "Name" };
			}
		}

		public virtual List<string> ColumnNames
		{
			get
			{
				return new List<string> { "Name" };
			}
		}

		public virtual List<int> ColumnWidths
		{
			get
			{
				return new List<int> { 20 };
			}
		}

        /// <summary>
        /// Maps a column name to a formatter for its values. Columns replaces a null map with an
        /// empty one the first time it runs.
        /// </summary>
        public virtual Dictionary<string, Func<object,string>> FormatColumns { get; private set; }

        /// <summary>Whether there are rows for the grid to show.</summary>
        public bool BaseGridCanBeShown => Rows != null;

        /// <summary>The columns' names as the data has them.</summary>
        public virtual List<string> CanonicalColumns => ColumnNames;

        /// <summary>The data of the chart the grid showed, as a table (IXmlTable).</summary>
        public object ChartData { get; set; }

        /// <summary>
        /// Each row's texts, a column each (ColumnNames): the row's value of the column's name (its
        /// entry, or else its property), in the column's format where there is one.
        /// </summary>
        public List<List<string>> Data => Rows?.Cast<object>().Select(row => ColumnNames.Select(name =>
        {
            // Works on both dictionary rows and object rows; a missing entry or property gives
            // null.
            var value = ValueOf(row, name);
            var formats = FormatColumns;
            // A column with no formatter shows the value's ToString, and a null value with no
            // formatter shows null.
            return formats != null && formats.TryGetValue(name, out var format) ? format(value) : value?.ToString();
        }).ToList()).ToList();

        /// <summary>A row's value of the column's name: its entry, or else its property.</summary>
        public virtual object ValueOf(object row, string name) =>
            row is IDictionary<string, object> values ? values.TryGetValue(name, out var entry) ? entry : null : row?.GetType().GetProperty(name)?.GetValue(row);

		public virtual List<Column> Columns
		{
			get
			{
				// Built once, so the column list, width and menu lookups run only on the first
				// read.
				if (columns == null)
				{
					var names = ColumnNames;
					var widths = ColumnWidths;
                    var menus = FormatColumns;
                    // menus keeps the map as it was before this line, so a null map means no
                    // column gets a menu.
                    FormatColumns = menus ?? new Dictionary<string, Func<object, string>>();
					columns = new List<Column>();
					
					// Advanced once per header/name pair inside the query, so each width lines up
					// with its pair by position.
					var index = 0;

                    // Zip stops at the shorter of headers and names. ColumnWidths needs at least
                    // that many entries, or widths[index++] throws. For example, 6 headers, 6
                    // names and 6 widths make 6 columns.
                    columns.AddRange(from name in ColumnHeaders.Zip(names, (h, a) => new { Header = h, name = a }) let width = widths[index++] let hasMenu = menus != null && menus.ContainsKey(name.name) select new Column
					{
						Text = name.Header,
						Name = name.name,
						Width = width,
                        HasMenu = hasMenu
					});
				}
				return columns;
			}
		}

        /// <summary>
        /// Shows the progress indicator, sends an Equal search for the text with LastEditDate at
        /// DateTime.MinValue, and hides the indicator before reading the answer.
        /// </summary>
        public virtual void Search(string searchText)
        {
            ScreenController.ProgressHud.StatusText = "Searching...";
            ScreenController.ShowProgressDialog();

            SearchActive = true;
            SearchText = searchText;
            var data = ServerService(new SearchRequest { RequestHeader = DataInfo, SearchType = SearchTypeEnum.Equal, SearchString = searchText, LastEditDate = DateTime.MinValue });
            ScreenController.HideProgressDialog();

            // NoError with a ListResponse fills SearchRows from its List, and NoError with any
            // other answer sends a purchase command. OldServer and NoData leave the state as it
            // is, and any other code raises an alert carrying that code.
            switch ((ResponseCode?)data?.Header?.ResponseCode)
            {
                case ResponseCode.NoError:
                    var matrixResponse = data as ListResponse;
                    if (matrixResponse == null)
                        SendMessage(new PurchaseCommand(ItemTypeEnum.Query, 0));  // buy it
                    else
                        SearchRow = matrixResponse.List;
                    break;
                case ResponseCode.OldServer:
                case ResponseCode.NoData:				// not in cache
                    break;

                default:
                    SendMessage(new AlertCommand(data.Header.ResponseCode));
                    break;
            }
        }

        /// <summary>
        /// Local, case-insensitive prefix match on the names of Table or FormField rows; "or"
        /// matches "Orders" but not "Colors". It needs SearchText and Rows set. Afterwards it
        /// empties SearchText.
        /// </summary>
        protected void SetSearchRows()
        {
            var text = SearchText.ToLower();
            var matches = new List<object>();
            foreach(var item in Rows )
            {
                if(item is Table)
                {
                    if ((item as Table)?.Name?.ToLower()?.StartsWith(text) ?? false)
                        matches.Add(item);
                }
                else
                {
                    if ((item as EvviVio.Model.Database.FormField)?.Name?.ToLower()?.StartsWith(text) ?? false)
                        matches.Add(item);
                }
            }
            SearchRow = matches;
            SearchText = string.Empty;
        }

        /// <summary>
        /// SearchRows ends null, because setting SearchRow to null overwrites the empty list set
        /// just before.
        /// </summary>
        public virtual void ClearSearch()
        {
            SearchActive = false;
            SearchText = string.Empty;
            SearchRows = new List<object>();
            SearchRow = null;
        }

		/// <summary>
		/// Clears cached responses and the query-changed flag. Overrides either call this or
		/// replace it.
		/// </summary>
		public virtual void LoadData(ProgLib.Model.Parent parent)
		{
			MatrixResponse = null;
			bridgeResponse = null;
			QueryChanged = false;
		}

		/// <summary>
		/// Toolbar entry points: each is named after a button and forwards to its handler, passing
		/// the button on only to handlers that take one.
		/// </summary>
		public void delete(ToolbarButton button)
		{
			DeleteTouched();
		}

		public void refresh(ToolbarButton button)
		{
			RefreshTouched();
		}

		public void search(ToolbarButton button)
		{
			SearchTouched(button);
		}

		public void query(ToolbarButton button)
		{
			QueryTouched();
		}

		public void script(ToolbarButton button)
		{
			ScriptTouched();
		}

		public void mail(ToolbarButton button)
		{
			MailTouched();
		}

		public void home(ToolbarButton button)
		{
            HomeTouched();
		}

        /// <summary>
        /// Pops the current screen first, then forgets the loaded parent.
        /// </summary>
        public virtual void HomeTouched()
        {
            ScreenController.PopScreen();
            LoadedParent = null;
        }

		public void dependent(ToolbarButton button)
		{
			DependencyTouched();
		}

		public void reference(ToolbarButton button)
		{
			ReferenceTouched();
		}

		public void start(ToolbarButton button)
		{
			StartTouched(button);
		}

		public void stop(ToolbarButton button)
		{
			StopTouched(button);
		}

		/// <summary>
		/// A button with no handler of its own: the screen shows the next screen its definition
		/// names for the button, or goes back.
		/// </summary>
		public virtual void ToolbarAction(ToolbarButton button)
		{
			// Stored on the screen controller before ShowNextScreen runs, so that call sees this
			// button as the last one clicked.
			ScreenController.LastClickedButtonType = button.ButtonType;
			ScreenController.ShowNextScreen();
		}

		public void restart(ToolbarButton button)
		{
			RestartTouched(button);
		}

		public void suspend(ToolbarButton button)
		{
			SuspendTouched(button);
		}

		public void pause(ToolbarButton button)
		{
			PauseTouched(button);
		}

		public void history(ToolbarButton button)
		{
			HistoryTouched();
		}

		public void note(ToolbarButton button)
		{
			NoteTouched();
		}

		public void unlock(ToolbarButton button)
		{
			UnlockTouched();
		}

		public void undo(ToolbarButton button)
		{
			UndoTouched();
		}

		public void checkin(ToolbarButton button)
		{
			CheckinTouched();
		}

		public void checkout(ToolbarButton button)
		{
			CheckoutTouched();
		}

		public void help(ToolbarButton button)
		{
			HelpTouched(button);
		}

		public void size(ToolbarButton button)
		{
			SizeTouched();
		}

		public void calendar(ToolbarButton button)
		{
			CalendarTouched();
		}

		public void detail(ToolbarButton button)
		{
			DetailTouched();
		}

		public void settings(ToolbarButton button)
		{
			SettingsTouched(button);
		}

		public void store(ToolbarButton button)
		{
			StoreTouched();
		}

		public void addeditdelete(ToolbarButton button)
		{
			AddEditDeleteTouched(button);
		}

		public void save(ToolbarButton button)
		{
			SaveTouched();
		}

		public void open(ToolbarButton button)
		{
			OpenTouched();
		}

		public void expandcollapse(ToolbarButton button)
		{
			ExpandCollapseTouched();
		}

		public void chart(ToolbarButton button)
		{
			ChartTouched();
		}

		public void add(ToolbarButton button)
		{
			AddTouched();
		}

		public void edit(ToolbarButton button)
		{
			EditTouched();
		}

		public void apply(ToolbarButton button)
		{
			ApplyTouched();
		}

		public void database(ToolbarButton button)
		{
			DatabaseTouched(button);
		}

		public void next(ToolbarButton button)
		{
			NextTouched();
		}

		public void prev(ToolbarButton button)
		{
			PreviousTouched();
		}

		/// <summary>
		/// Default handlers do nothing; a subclass overrides the ones its screen offers.
		/// </summary>
		public virtual void AddTouched()
		{
		}

		public virtual void EditTouched()
		{
		}

		public virtual void DeleteTouched()
		{
		}

		public virtual void RefreshTouched()
		{
		}

		public virtual void QueryTouched()
		{
		}

		public virtual void DetailTouched()
		{
		}

		public virtual void ScriptTouched()
		{
		}

		public virtual void ExpandCollapseTouched()
		{
		}

		public virtual void SaveTouched()
		{
		}

		public virtual void OpenTouched()
		{
		}

		public virtual void MailTouched()
		{

			// LoadedParent and its Child and Event must be set; the attachment name is always
			// "Brasaza\Graph.csv".
			SendMessage(new EmailInfoCommand(LoadedParent.Child.Id, LoadedParent.Event.Id, "Brasaza\\Graph.csv"));
		}

		public virtual void SettingsTouched(ToolbarButton button)
		{
		}

		public virtual void SizeTouched()
		{
		}

		public virtual void CheckoutTouched()
		{
		}

		public virtual void CheckinTouched()
		{
		}

		public virtual void UndoTouched()
		{
		}

		public virtual void UnlockTouched()
		{
		}

		public virtual void HistoryTouched()
		{
		}

		public virtual void NoteTouched()
		{
		}

		public virtual void SearchTouched(ToolbarButton button)
		{
		}

		public virtual void StoreTouched()
		{
		}

		public virtual void PreferencesTouched()
		{
		}

		public virtual void ColorsTouched()
		{
		}

		public virtual void NextTouched()
		{
		}

		public virtual void PreviousTouched()
		{
		}

		public virtual void StartTouched(ToolbarButton button)
		{
		}

		public virtual void StopTouched(ToolbarButton button)
		{
		}

		public virtual void RestartTouched(ToolbarButton button)
		{
		}

		public virtual void SuspendTouched(ToolbarButton button)
		{
		}

		public virtual void PauseTouched(ToolbarButton button)
		{
		}

		public virtual void DependencyTouched()
		{
		}

		public virtual void ReferenceTouched()
		{
		}

		public virtual void CalendarTouched()
		{
		}

		public virtual void ApplyTouched()
		{
		}

		public virtual void DatabaseTouched(ToolbarButton button)
		{
		}

		public virtual void ChartTouched()
		{
		}

		/// <summary>
		/// Called with the tapped row's index into Rows; it does nothing here.
		/// </summary>
		public virtual void TapOnDisclosure(int index)
		{
		}

		public virtual void AddEditDeleteTouched(ToolbarButton button)
		{
		}

		public virtual void HelpTouched(ToolbarButton button)
		{
		}
	}
}
