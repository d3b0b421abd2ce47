using System;
using System.Collections.Generic;
using System.Linq;
using Foundation;
using UIKit;
using EvviVio.Enumeration;
using EvviVio.Interfaces;
using EvviVio.Model.Bridges;
using ProgLib.Controllers.Adapter;
using ProgLib.Controllers.Data;
using ProgLib.Controllers.View;
using CoreGraphics;
using ProgLib.Controls.HorizontalPicker;
using ProgLib.Model;
using ProgLib.Controllers.Detail;


namespace ProgLib.Controllers.Screen
{
    public abstract partial class GridScreenController : BaseScreenController
    {
        private GridView gridView;
        /// <summary>
        /// Set by the first RefreshView call. After that, RefreshView no longer rebuilds or
        /// refreshes the grid.
        /// </summary>
        private bool refreshViewCalled;
        private HorizontalPickerView pagePicker;
        private NSObject pagerObserver;
        private RowViewAdapter rowViewAdapter;

        #region Abstract Properties
        /// <summary>
        /// Base for screens that list records in a paged, searchable grid. Subclasses supply the
        /// pager label, the constraint used when there is no pager, the search bar and the main
        /// view.
        /// </summary>
        public abstract UILabel LabelPager { get; }
        public abstract NSLayoutConstraint LabelWidthConstraint { get; }
        public abstract UISearchBar SearchBar { get; }
        public abstract UIView MainView { get; }
        #endregion

        #region Protected Methods/Constructor
        protected GridScreenController(string nibName, NSBundle bundle) : base(nibName, bundle) { }

        #endregion

        #region Public Methods/Constructor

        #region InitState
        /// <summary>
        /// Order matters here. The grid is created first so SetupPager can read GridView.Pager, and
        /// LoadData runs last so ViewData lands on the grid just built.
        /// </summary>
        public override void InitState()
        {
            ChangeRowView();
            // A data controller with no rows yet loads them for the screen's parent, once the grid
            // is built; they come to the grid when they are in (SetDatabaseList).
            if (DataController.Rows == null)
                DataController.LoadData(Parent);
            SetupSearchBar();
            base.InitState();

            SetupPager();

            LoadData();
        }
        #endregion

        #region AfterViewWillAppear
        public override void AfterViewWillAppear()
        {
            base.AfterViewWillAppear();
            // The picker hears of the device's turns again once the screen is back (SetupPager).
            if (pagePicker != null)
                pagerObserver ??= NSNotificationCenter.DefaultCenter.AddObserver(UIDevice.OrientationDidChangeNotification, delegate { pagePicker.ResignFirstResponder(); });
        }

        /// <summary>A screen that goes away stops hearing of the device's turns.</summary>
        public override void AfterViewWillDisappear()
        {
            base.AfterViewWillDisappear();
            if (pagerObserver == null)
                return;
            NSNotificationCenter.DefaultCenter.RemoveObserver(pagerObserver);
            pagerObserver = null;
        }

        #endregion


        #region GridView
        public GridView GridView => gridView;

        public UICollectionView CollectionView { get; private set; }

        /// <summary>The number of rows the grid shows.</summary>
        public int Count => GridView?.ViewData?.Count ?? 0;

        /// <summary>Set on the grid that a screen goes back to.</summary>
        public bool isBackNavigation;

        /// <summary>Form screens keep their own title.</summary>
        public virtual bool IsFormScreen => false;

        /// <summary>What the grid lists (a server's databases, a user area), for its detail menu.</summary>
        public DetailsGroupType CurrentDetailType { get; set; }

        public DetailMenuType DetailMenuType { get; set; }

        /// <summary>The parent the rows are of, shown as the title.</summary>
        public string ParentTitle { get => Title; set => Title = value; }

        public string ImagePath { get; set; }

        /// <summary>The screen its data controllers act on (a server kind's list).</summary>
        public new GridScreenController ViewController => this;

        /// <summary>What the grid reloads: Properties.Active for the active servers only.</summary>
        public string GridReload { get; set; } = string.Empty;

        /// <summary>The screen's definition, where it is a bridge screen's (a server kind's).</summary>
        public EvviVio.Model.Screens.BridgeScreenData ScreenData => Screen as EvviVio.Model.Screens.BridgeScreenData;

        /// <summary>The title; the same as ParentTitle.</summary>
        public string CurrentTitle { get => Title; set => Title = value; }

        /// <summary>What the grid's menu may do (PopupPager).</summary>
        public EvviVio.Model.Gui.ActionSet ActionSet { get; set; } = new EvviVio.Model.Gui.ActionSet();

        /// <summary>Whether the screen shows its toolbar; set once its view is loaded (SetLayout).</summary>
        public bool HasToolbar
        {
            get => !(Toolbar?.Hidden ?? false);
            set { if (Toolbar != null) Toolbar.Hidden = !value; }
        }

        /// <summary>
        /// Lays the grid out in the named row layout (the current one for null), its view loaded.
        /// </summary>
        public void SetLayout(string layout)
        {
            _ = View;
            if (layout != null)
                GetButton(ButtonType.Rows).AccessibilityValue = layout;
            ChangeRowView();
        }

        /// <summary>Closes the popup the screen has open over it, on the main thread.</summary>
        public override void Close()
        {
            BeginInvokeOnMainThread(() => PopupScreenController?.DismissPopover());
        }

        /// <summary>
        /// The data controller's list is in: the grid shows it on the main thread.
        /// </summary>
        public void SetDatabaseList(BaseDataController dataController)
        {
            BeginInvokeOnMainThread(LoadData);
        }
        #endregion

        #region SetupPager
        private void SetupPager()
        {
            // A screen with no pager label (a table's add/edit screen) has no page picker.
            if (LabelPager == null)
                return;
            // With no pager, the label is hidden and LabelWidthConstraint is turned on. With a
            // pager, the constraint is turned off and the label is shown.
            if (GridView.Pager == null)
            {
                LabelPager.Hidden = true;
                LabelWidthConstraint.Active = true;
                return;
            }

            LabelWidthConstraint.Active = false;
            LabelPager.Hidden = false;

            pagePicker = new HorizontalPickerView(LabelPager.Frame);
            // The picker view becomes the label's input view, so the label's tap shows the picker
            // instead of a keyboard; the data controller lists the pages and shows the one picked.
            LabelPager.InputView = pagePicker;
            pagePicker.DataSource = DataController as IHorizontalPickerViewDataSource;
            pagePicker.Delegate = DataController as IHorizontalPickerViewDelegate;
            pagePicker.Tag = -1000;
            // Closes the picker when the device rotates, while the screen is shown.
            pagerObserver = NSNotificationCenter.DefaultCenter.AddObserver(UIDevice.OrientationDidChangeNotification, delegate
            {
                pagePicker.ResignFirstResponder();
            });

            LabelPager.Text = "加载中...";

            LabelPager.UserInteractionEnabled = true;
            // A single tap resets the picker to its first entry before opening it.
            UITapGestureRecognizer tap = new(() =>
            {
                pagePicker.SelectItemAtIndex(0, false);
                pagePicker.BecomeFirstResponder();
            })
            {
                NumberOfTapsRequired = 1
            };
            LabelPager.AddGestureRecognizer(tap);
        }

        /// <summary>
        /// Needs a pager, because pagePicker is only created by SetupPager when GridView.Pager is
        /// set. Reloads the picker so it follows the new text; a screen with no pager label shows
        /// no pages.
        /// </summary>
        public void SetPagerText(string pagerText)
        {
            if (LabelPager == null)
                return;
            LabelPager.Text = pagerText;
            pagePicker.ReloadData();
        }
        #endregion

        #region SetupSearchBar
        public void SetupSearchBar()
        {
            SearchBar.Delegate = new GridScreenSearchDelegate(this);
        }
        #endregion

        #region BeforeViewWillTransitionToSize
        public override void BeforeViewWillTransitionToSize(CGSize toSize, IUIViewControllerTransitionCoordinator coordinator) {
            base.BeforeViewWillTransitionToSize(toSize, coordinator);

            // Busy indicator insets are updated during the animation. The grid refresh and the
            // search run only once the transition completes.
            coordinator.AnimateAlongsideTransition(UpdateBusyIndicatorInsetsLeftToRight, RefreshAfterTransition);
        }
        #endregion

        #region ShowDetail
        /// <summary>
        /// In push mode the detail goes onto the navigation stack and the method stops there.
        /// Otherwise it opens as a 600x400 popover.
        /// </summary>
        public void ShowDetail(object data, bool push = false)
        {
            var detailController = DetailScreenController.Construct(this);
            detailController.CallingScreenController = this;
            detailController.Data = data;
            detailController.ScreenMode = ScreenMode.Detail;

            if (push)
            {
                NavigationController.PushViewController(detailController, true);
                return;
            }

            detailController.ModalPresentationStyle = UIModalPresentationStyle.Popover;
            UIPopoverPresentationController popover = detailController.PopoverPresentationController;
            if(detailController is not null)
            {
                detailController.PreferredContentSize = new CGSize(600.0f, 400.0f);
                detailController.Title = "编辑记录"; 
            }
            popover.SourceView = View;
            // The popover anchor is a zero-size rect at the view centre; a 1024x768 view anchors
            // at (512, 384).
            popover.SourceRect = new CGRect(View.Frame.Width / 2, View.Frame.Height / 2, 0, 0);
            PresentViewController(detailController, true, null);
        }

        /// <summary>
        /// detailType must derive from DetailScreenController and have a public parameterless
        /// constructor. The created instance is the controller shown.
        /// </summary>
        public void ShowDetail(object data, Type detailType, bool push = false)
        {
            DetailScreenController detailController = Activator.CreateInstance(detailType) as DetailScreenController;
            detailController.CallingScreenController = this;
            detailController.Data = data;
            detailController.ScreenMode = ScreenMode.Detail;

            if (push)
            {
                NavigationController.PushViewController(detailController, true);
                return;
            }

            detailController.ModalPresentationStyle = UIModalPresentationStyle.Popover;
            UIPopoverPresentationController popover = detailController.PopoverPresentationController;
            detailController.PreferredContentSize = new CGSize(600.0f, 400.0f);

            popover.SourceView = View;
            popover.SourceRect = new CGRect(View.Frame.Width / 2, View.Frame.Height / 2, 0, 0);
            PresentViewController(detailController, true, null);
        }
        #endregion ShowDetail

        #region ShowColumnSelection
        /// <summary>
        /// The dialog lists the model's dynamic columns as unselected and the grid's current
        /// columns as selected. onSave receives the chosen column names.
        /// </summary>
        public void ShowColumnSelection(Action<List<string>> onSave)
        {
            ColumnService columnService = Mgr.Get<ColumnService>();
            ColumnSelectOrderScreenController columnArrangementScreenController = ColumnSelectOrderScreenController.Construct();

            columnArrangementScreenController.UnselectedColumns = columnService.GetDynamicColumns(Model);
            columnArrangementScreenController.SelectedColumns = columnService.GetColumnNames(GridView.Columns,Model);
            columnArrangementScreenController.OnSave = onSave;
            columnArrangementScreenController.CallingScreenController = this;

            columnArrangementScreenController.ModalPresentationStyle = UIModalPresentationStyle.OverCurrentContext;
            PresentViewController(columnArrangementScreenController, true, null);
        }

        /// <summary>What the grid's columns are of: its data controller.</summary>
        public BaseDataController Model => DataController;

        /// <summary>The grid's rows, columns and chart data: its data controller.</summary>
        public BaseDataController GridDataController => DataController;
        public BaseDataController GridController => DataController;

        /// <summary>The grid's title.</summary>
        public string Caption => Title;

        /// <summary>The set the grid views: its parent, under the grid's title.</summary>
        public SetViewing Viewing => viewing ??= new SetViewing { Viewing = Parent, SetName = Title };
        private SetViewing viewing;

        /// <summary>Whether the grid showed its chart, the set and the screen of that chart.</summary>
        public bool ChartWasUsed { get; set; }
        public ChartViewing ChartViewing { get; } = new ChartViewing();
        public PlotChartScreenController ChartController { get; set; }

        /// <summary>What the grid does on the device: its files.</summary>
        public PlatformDataController PlatformDataController { get; } = new PlatformDataController();

        public Requester Requester => Session.Requester;
        #endregion

        #region ChangeRowView
        /// <summary>
        /// Always rebuilds the grid. swapRowView picks a new row adapter from the Rows button;
        /// reloadData wires a fresh delegate and data source to the new collection view and reloads
        /// it.
        /// </summary>
        public void ChangeRowView(bool swapRowView = true, bool reloadData = true)
        {
            // The Rows choice picks the row adapter before the grid is built with it.
            if (swapRowView) SwitchRowView();

            CreateGrid();

            if(reloadData)
            {
                CollectionView = GridView.CollectionView;
                if (CollectionView != null)
                {
                    CollectionView.Delegate = new GridScreenDelegate(this);
                    CollectionView.DataSource = new GridScreenDataSource();
                }
                CollectionView?.ReloadData();
            }
        }
        #endregion

        #region CreateGrid
        /// <summary>
        /// gridView is replaced on every call, so references to the old grid or its collection view
        /// go stale. This is why CollectionView is reassigned at the end.
        /// </summary>
        private void CreateGrid()
        {
            gridView?.RemoveFromSuperview();
            gridView = new GridView(this);
            MainView.AddSubview(gridView);
            List<Column> columns = DataController.Columns;

            gridView.RowViewAdapter = rowViewAdapter;
            gridView.Columns = columns;

            gridView.SetTemplates();
            if (rowViewAdapter is not null)
            {
                // The Rows button Tag holds the adapter's DefaultRows (see RowView). It sets both
                // the grid's row count and the count given to the pager.
                gridView.Rows = Convert.ToInt32(GetButton(ButtonType.Rows).Tag);
                gridView.CreateDynamicView();
                gridView.Pager = new Pager(Convert.ToInt32(GetButton(ButtonType.Rows).Tag), GridView.ViewData) { Button = LabelPager };
            }
            gridView.BuildArrangement();
           

           CollectionView = gridView.CollectionView;
        }
        #endregion

        #region ShowPreferences
        internal void ShowPreferences()
        {
            // The app's preferences open as their detail.
            ShowDetail(ProgLibApplication.CurrentApplication.Preferences, typeof(PreferencesDetailScreenController));
        }

        /// <summary>The screen's settings menu.</summary>
        public ProgLib.Generic.PopupSettings SettingsHandler => new ProgLib.Generic.PopupSettings(this);
        #endregion

        #region RefreshGrid
        public void RefreshGrid()
        {
            // The grid shows its rows again after the screen changed size.
            GridView.Refresh();
        }
        #endregion

        #region ApplyTheme
        public override void ApplyTheme()
        {
            // The grid is rebuilt and the row view swapped before the base theme is applied.
            ChangeRowView();

            base.ApplyTheme();
        }

        #endregion

        #region tapOnDisclosure
        public override void tapOnDisclosure(int index)
        {
            ProgLib.Instruments.UIController.GridScreen = this;
            DataController.TapOnDisclosure(index);
        }

        #endregion

        #region DisplayPageNumber
        /// <summary>
        /// Works out up to five page numbers to show around the current page. Unused slots stay
        /// zero.
        /// </summary>
        private void DisplayPageNumber()
        {
            Pager pager = GridView.Pager;
            int currentPageNumber = pager.Page;
            double totalRecords = Count;
            double totalPagesDouble = totalRecords / pager.PageSize;
            // A partial last page counts: 95 records at 10 per page give 10 pages. No records give
            // 0, which is raised to 1 below.
            double totalPages = (double)decimal.Ceiling((decimal)totalPagesDouble);
            const int displayRows = 5;

            var pageNumbers = new double[displayRows];

            if (totalPages <= 0)
            {
                totalPages = 1;
            }

            // With four pages or fewer, they are listed from 1.
            if (totalPages <= 4)
            {
                for (int i = 1; i <= totalPages; i++)
                {
                    pageNumbers[i - 1] = i;
                }
            }
            else if (currentPageNumber <= 4)
            {
                // On pages 1 to 4 with more than four pages in total, pages 1 to 5 are shown.
                for (int i = 1; i <= displayRows; i++)
                {
                    pageNumbers[i - 1] = i;
                }
            }
            else if (currentPageNumber > totalPages - displayRows + 1)
            {
                // Near the end, the last five pages are shown: page 8 of 9 gives pages 5 to 9.
                int pageNo = 0;
                for (var i = (int)totalPages - displayRows + 1; i <= totalPages; i++)
                {
                    pageNumbers[pageNo] = i;
                    pageNo++;
                }
            }
            else
            {
                // Otherwise the current page is centred: page 7 of 20 gives pages 5 to 9.
                int pageNo = 0;
                for (int i = currentPageNumber - 2; i <= currentPageNumber + 2; i++)
                {
                    pageNumbers[pageNo] = i;
                    pageNo++;
                }
            }

            SetPagerText(string.Join(" ", pageNumbers.Where(p => p > 0)));
        }

        #endregion

        #region RowView
        public RowViewAdapter RowView
        {
            set
            {
                // Stores the adapter and writes its DefaultRows into the Rows button Tag, which
                // CreateGrid reads.
                rowViewAdapter = value;
                GetButton(ButtonType.Rows).Tag = rowViewAdapter.PageSize;
            }
        }
        #endregion

        #region LoadData
        public virtual void LoadData()
        {
            LocalLoadData();
        }
        #endregion

        #region RefreshView
        public void RefreshView()
        {
            // Only the first call rebuilds and refreshes; the flag is set either way.
            if (!refreshViewCalled)
            {
                GridView.BuildArrangement();
                GridView.Refresh();
            }
            
            refreshViewCalled = true;
        }
        #endregion

        #region LocalLoadData
        public void LocalLoadData()
        {
            // Loads the data controller's rows, then recomputes the page numbers.
            GridView.ViewData=DataController.Rows;
            DisplayPageNumber();
            AfterLoad();
        }
        #endregion

        #region ShowQueryStudio
        public void ShowQueryStudio()
        {
            // push is fixed to false, so the query screen always opens as a 600x400 form sheet.
            const bool push = false;
            var queryScreenController = new QueryScreenController();
            if (push)
                NavigationController.PushViewController(queryScreenController, true);
            else
            {
                queryScreenController.ModalPresentationStyle = UIModalPresentationStyle.FormSheet;
                queryScreenController.ModalTransitionStyle = UIModalTransitionStyle.CoverVertical;
                queryScreenController.PreferredContentSize = new CGSize(600,400);
                queryScreenController.View.AccessibilityValue = GetButton(ButtonType.Query)?.AccessibilityValue;
                // The query runs on the database the grid stands for: its parent's, or on the
                // server's list the selected one.
                queryScreenController.Session[BridgeSession.Key.DatabaseName.ToString()] = Parent?.ParentName ?? GridView.SelectedItem<TableModel>()?.Name;
                // In its own navigation, so that its Table button can push the result's table.
                PresentViewController(new UINavigationController(queryScreenController) { ModalPresentationStyle = UIModalPresentationStyle.FormSheet }, true, null);
                SetNeedsStatusBarAppearanceUpdate();
            }
        }

        public void ShowQueryStudio(string statement)
        {
            // Presents the query screen with the given statement.
            var queryScreenController = new QueryScreenController();

            queryScreenController.ModalPresentationStyle = UIModalPresentationStyle.FormSheet;
            PresentViewController(new UINavigationController(queryScreenController) { ModalPresentationStyle = UIModalPresentationStyle.FormSheet }, true, null);
            queryScreenController.QueryText = statement;
        }
        #endregion



        #region ShowChart
        public void ShowChart()
        {
            // push is fixed to true, so the chart is always pushed onto the navigation stack with
            // the grid's current data.
            bool push = true;

            // The grid's rows as the chart's points: its first column is the X axis, the next
            // three its series, in columns by the grid's headers.
            var columns = DataController.Columns;
            object Value(object row, int column) => column < columns.Count ? DataController.ValueOf(row, columns[column].Name) : null;
            var chart = new EvviVio.Model.Database.Chart { Name = Title, Description = Title, Type = EvviVio.Model.Chart.ChartNames.Column, XAxis = columns[0].Name,
                Series1 = columns.ElementAtOrDefault(1)?.Name, Series2 = columns.ElementAtOrDefault(2)?.Name, Series3 = columns.ElementAtOrDefault(3)?.Name };
            var chartScreenController = new PlotChartScreenController(chart, GridView.ViewData.Cast<object>().Select(row => new EvviVio.Model.Chart.ChartData(Value(row, 0), Value(row, 1), Value(row, 2), Value(row, 3))).ToList(),
                columns.Select(c => new Column { Name = c.Name, Header = c.Text }).ToList());
            if (push)
                NavigationController.PushViewController(chartScreenController, true);
            else
            {
                chartScreenController.ModalPresentationStyle = UIModalPresentationStyle.FormSheet;
                chartScreenController.ModalTransitionStyle = UIModalTransitionStyle.CoverVertical;
                chartScreenController.PreferredContentSize = new CGSize(600.0f, 400.0f);
                chartScreenController.View.AccessibilityValue = GetButton(ButtonType.Chart)?.AccessibilityValue;
                PresentViewController(chartScreenController, true, null);
                  
            }
        }
        #endregion



        #region AfterLoad
        public void AfterLoad()
        {
            CollectionView.ReloadData();
        }
        #endregion

        #region SetTitle

        public override void SetTitle()
        {
            // Form screens keep their own title.
            if (!IsFormScreen)
                base.SetTitle();
        }
        #endregion

        #endregion

        #region Private Methods

        #region SwitchRowView
        /// <summary>
        /// A recognised Rows button AccessibilityValue is copied onto this controller; any other
        /// value leaves the previous one in place. The row adapter is then looked up by that name.
        /// </summary>
        private void SwitchRowView(bool swapRowView = true)
        {
            switch (GetButton(ButtonType.Rows).AccessibilityValue)
            {
                case "Standard":
                    AccessibilityValue = "Standard";
                    break;
                case "Mobile":
                    AccessibilityValue = "Mobile";
                    break;
                case "Mobile Two":
                    AccessibilityValue = "Mobile Two";
                    break;
                case "Stacked":
                    AccessibilityValue = "Stacked";
                    break;
                case "Tiles":
                    AccessibilityValue = "Tiles";
                    break;
                case "Effective Dated":
                    AccessibilityValue = "Effective Dated";
                    break;
                case "Mobile Notes":
                    AccessibilityValue = "Mobile Notes";
                    break;
            }
            RowView = ProgLib.Store.RowView.GetRowView(AccessibilityValue, this);
        }

        #endregion

        #region CompleteAfterSave
        /// <summary>
        /// The grid takes the row its detail saved: a new one joins the rows, and the rows show.
        /// </summary>
        public void CompleteAfterSave(object item)
        {
            if (!DataController.Rows.Contains(item))
                DataController.Rows.Add(item);
            LoadData();
        }
        #endregion

        #region ShowRowDetail
        public void ShowRowDetail()
        {
            // Only an IModel selection opens the detail. Nothing happens for null or any other
            // type.
            var data = GridView.SelectedItem<object>();

            if (data == null || !(data is IModel)) return;
            ShowDetail(data);
        }
        #endregion ShowRowDetail
        #region UpdateBusyIndicatorInsetsLeftToRight

        private void UpdateBusyIndicatorInsetsLeftToRight(IUIViewControllerTransitionCoordinatorContext obj)
        {
            // Called inside the transition animation block.
        }
        #endregion

        #region UpdateBusyIndicatorInsetsRightToLeft

        private void UpdateBusyIndicatorInsetsRightToLeft()
        {

        }
        #endregion

        #region RefreshAfterTransition

        private void RefreshAfterTransition(IUIViewControllerTransitionCoordinatorContext obj)
        {
            // Runs after the size transition completes. It refreshes the grid, then clears the
            // search.
            RefreshGrid();
            DataController.ClearSearch();
        }
        #endregion RefreshAfterTransition

        #endregion
    }
}
