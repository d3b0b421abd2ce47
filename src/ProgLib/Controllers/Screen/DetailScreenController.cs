using System;
using System.CodeDom.Compiler;
using System.Linq;
using Foundation;
using UIKit;
using CoreGraphics;
using ProgLib.Controllers.Detail;
using ProgLib.Controllers.Data;
using EvviVio.Model.Gui;
using EvviVio.Enumeration;
using EvviVio.Constants;
using EvviVio.Extensions;
using System.Collections.Generic;
using ProgLib.Controllers.View;
using ProgLib.Bridge;
using ProgLib.Model;

namespace ProgLib.Controllers.Screen
{
    [Register("DetailScreenController")]
    public class DetailScreenController : BaseScreenController, ITextInput
    {

        [Outlet]
        [GeneratedCode("iOS Designer", "1.0")]
        private UITableView tableView
        {
            get;
            set;
        }

        private WeakReference<GridScreenController> gridScreenControllerWeakReference;

        private NSObject hideObserver;
        private NSObject showObserver;

        private DetailScreenDelegate detailScreenDelegate;
        private DetailScreenDataSource screenDataSource;
        private KeyBoardNavigator keyboardNavigator;

        private Boolean screenPopped;

        private Boolean showNavBar;
        private Boolean saveButton;
        private Boolean cancelButton;
        private Boolean homeButton;
        private Boolean selectOrder;

        private String detailTitle;
        private Object data;

        private List<EntryField> entryfields = new List<EntryField>();

        private ButtonType[] toolbarButtonsType = { ButtonType.Save, ButtonType.Cancel };

        private DetailToolbarDelegate toolbardelegate;

        public DetailScreenController(GridScreenController callingScreenController, String nibName) : base(nibName, null)
        {
            this.gridScreenControllerWeakReference = new WeakReference<GridScreenController>(callingScreenController);
            this.Parent = callingScreenController.Parent;
        }

        public DetailScreenController() : base("DetailScreenController", null)
        {
        }

        /// <summary>
        /// A detail screen for a row of the given grid.
        /// </summary>
        public static DetailScreenController Construct(GridScreenController callingScreenController)
        {
            return new DetailScreenController(callingScreenController, "DetailScreenController");
        }

        public new Boolean ShowNavBar
        {
            set { this.showNavBar = value; }
        }
        public Boolean SaveButton
        {
            set { this.saveButton = value; }
        }
        public Boolean CancelButton
        {
            set { this.cancelButton = value; }
        }
        public Boolean HomeButton
        {
            set { this.homeButton = value; }
        }
        /// <summary>Whether the detail is pushed rather than shown over its grid.</summary>
        public Boolean ShouldPushViewController { get; set; } = true;
        /// <summary>Whether the detail shows its task's input and output.</summary>
        public Boolean ShowInputOutput { get; set; } = true;
        public Boolean SelectOrder
        {
            set { this.selectOrder = value; }
        }

        /// <summary>What the detail shows: its data source, whose ModelData are its fields.</summary>
        public DetailScreenDataSource Content => screenDataSource;

        public DetailScreenDataSource ScreenDataSource
        {
            get
            {
                return screenDataSource;
            }

            private set
            {
                screenDataSource = value;
            }
        }

        public override void BeforeViewDidLoad()
        {
            base.BeforeViewDidLoad();
            this.InitTableView();
            this.ShowNavBar = false;
            this.screenPopped = false;
            SetNeedsStatusBarAppearanceUpdate();
            this.screenDataSource = new DetailScreenDataSource(this);
            this.keyboardNavigator = new KeyBoardNavigator(this, this.saveButton);
        }

        public override void AfterViewDidLoad()
        {
            CreateToolbar();
            base.AfterViewDidLoad();
            // The detail's toolbar buttons go to its toolbar delegate.
            this.Toolbar.ShowToolBar(this.toolbardelegate = new DetailToolbarDelegate(this), this, this.ToolbarButtonsType);
            this.AddObservers();
            this.SetTitle();
            this.tableView.DataSource = this.screenDataSource;
            this.detailScreenDelegate = new DetailScreenDelegate(this);
            this.tableView.Delegate = this.detailScreenDelegate;
            this.LoadData(this.Data);
        }

        public override void ViewDidLayoutSubviews()
        {
            base.ViewDidLayoutSubviews();
            this.ShowHideNavBar(!IOSConstants.NavBar.Hidden);
            if (!IOSConstants.Toolbar.Hidden)
            {
                this.ShowHideToolbar();
            }
            else
            {
                this.MainView.Frame = this.MainView.Superview.Frame;
            }
            this.View.Layer.RemoveAllAnimations();
        }

        public override void AfterViewWillAppear()
        {
            this.ShowNavBar = false;
            base.AfterViewWillAppear();
            RefreshDisplayHandler(null, null);
            this.HideProgressDialog();
        }

        public new void ShowHideNavBar(Boolean showNavBar)
        {
            this.ShowNavBar = showNavBar;

            var window = UIApplication.SharedApplication.KeyWindow;
            if (window == null)
            {
                return;
            }
            var rootViewController = window.RootViewController;
            if (rootViewController == null)
            {
                return;
            }

            var rootviewcontroller = window.RootViewController as UINavigationController;
            if (rootviewcontroller == null || rootviewcontroller.VisibleViewController != this)
            {
                return;
            }

            rootviewcontroller.SetNavigationBarHidden(!this.showNavBar, true);
        }

        private void InitTableView()
        {
            this.tableView.TableHeaderView = new UIView();
            this.tableView.RegisterClassForCellReuse(typeof(DetailScreenCell), DetailScreenCell.Key);
            this.tableView.ContentInset = new UIEdgeInsets(0, 0, 30, 0);
            this.tableView.ContentOffset = new CoreGraphics.CGPoint(0, -30);
            this.tableView.KeyboardWillHide(this.KeyboardWillHide);
            this.tableView.KeyboardWillShow(this.KeyboardWillShow);
        }

        /// <summary>
        /// The keyboard observers are added with the table view (InitTableView).
        /// </summary>
        public override void AddObservers()
        {
        }

        public override void RemoveObservers()
        {
        }

        private void KeyboardWillHide(NSNotification notification)
        {
            UIView.Animate(0.3, 0, UIViewAnimationOptions.CurveEaseInOut, () =>
            {
                this.TableView.Frame = new CGRect(this.TableView.Frame.X, (nfloat)IOSConstants.MainView.MainViewHeight, this.TableView.Frame.Width, (nfloat)IOSConstants.MainView.MainViewHeight);
                this.TableView.Alpha = 0;

            }, null);
        }

        public DetailToolbarDelegate ToolbarDelegate
        {
            set { this.toolbardelegate = value; }
        }

        public override void AfterViewWillDisappear()
        {
            base.AfterViewWillDisappear();
            // Only a popped screen lets its table go; one that another screen covers keeps it for
            // its return.
            if (!this.screenPopped)
            {
                return;
            }
            this.RemoveObservers();

            this.TableView.Layer.RemoveAllAnimations();
            UIView.AnimationsEnabled = false;
            this.TableView.RemoveFromSuperview();
            this.tableView = null;
            UIView.AnimationsEnabled = true;
        }

        private void KeyboardWillShow(NSNotification notification)
        {
            var keyboardframe = ((NSValue)notification.UserInfo.ObjectForKey(UIKeyboard.FrameEndUserInfoKey)).CGRectValue;
            nfloat keyboardheight = 0;
            if (this.keyboardNavigator.TextInputDelegate.InputAccessoryView != null)
            {
                keyboardheight = keyboardframe.Height + this.keyboardNavigator.TextInputDelegate.InputAccessoryView.AlignmentRectInsets.Top;
            }
            UIView.Animate(0.3, 0, UIViewAnimationOptions.CurveEaseInOut, () =>
            {
                this.tableView.Alpha = (nfloat)IOSConstants.TableView.AlphaMax;
                this.tableView.Frame = new CGRect(this.tableView.Frame.X, (nfloat)IOSConstants.ToolBar.ToolbarHeight, this.tableView.Frame.Width, this.View.Frame.Bottom - keyboardheight - (nfloat)IOSConstants.ToolBar.ToolbarHeight);
            }, null);
        }

        [Export("NavigateCurrentField")]
        private void NavigateCurrentField()
        {
            this.keyboardNavigator.NavigateCurrentField();
        }

        public UITableView TableView
        {
            get { return this.tableView; }
        }

        public List<UIView> TextFields
        {
            get
            {
                return this.DetailScreenCells().ToTextFields();
            }
        }

        public EvviVio.Instruments.OrderedDictionary<string, Type> CustomInputViews
        {
            get
            {
                return this.DetailScreenCells().MapKeyToCellType();
            }
        }



        public void AfterSave(int newSelectedRow)
        {
            Action action = () =>
            {
                if (this == null || this.TableView == null || this.TableView.RowsInSection(0) == 0) // If there is no UITableView, this is meaningless. If row is 0, InvalidOperationException happen.
                {
                    return;
                }
                // The row is shown on the detail that stays for the next input; a closed one has
                // no rows left to show.
                if (this.IsContinuousInput)
                {
                    this.LoadData(this.ParentGridScreenController.DataController.NewData());
                    this.InvokeOnMainThread(() => this.ShowRow(newSelectedRow));
                }
                else
                {
                    this.PopScreen();
                }

            };
            this.InvokeOnMainThread(action);
        }


        public override void SetTitle()
        {
            this.Title = this.detailTitle;
        }

        public void ShowRow(int row)
        {
            this.DetailScreenCells().UnFocusAll();
            if (row == this.TextFields.Count - 1)
            {
                this.GetButton(ButtonType.Save)?.Enabled = true;
            }

            var indexPath = NSIndexPath.FromRowSection(row, 0);
            this.InvokeOnMainThread(() =>
            {
                this.TableView.ScrollToRow(indexPath, UITableViewScrollPosition.Top, true);
                this.TableView.SelectRow(indexPath, false, UITableViewScrollPosition.None);
            });
        }


        public new void ShowHideToolbar()
        {
            this.ShowHideNavBar(this.showNavBar);
            if (!string.IsNullOrEmpty(IOSConstants.Toolbar.Align))
            {
                return;
            }
            if (this.EntryFields.Any(d => d.HideToolbar))
            {
                this.MainView.Frame = this.View.Bounds;
            }
        }

        public override void PopScreen(string screen = null)
        {
            if (this.screenPopped)
            {
                return;
            }
            this.screenPopped = true;
            this.keyboardNavigator = null;
            // A detail shown as a popover is dismissed; a pushed one is popped.
            if (this.PresentingViewController != null)
            {
                this.DismissViewController(true, null);
                return;
            }
            base.PopScreen(screen);
        }

        void ReleaseDesignerOutlets()
        {
            if (tableView != null)
            {
                tableView.Dispose();
                tableView = null;
            }
        }



        #region IDataController implementation

        public GridScreenController ParentGridScreenController
        {
            get
            {
                GridScreenController gridScreenController;
                if (!this.gridScreenControllerWeakReference.TryGetTarget(out gridScreenController))
                {
                    throw new WeakReferenceException(this.gridScreenControllerWeakReference);
                }
                return gridScreenController;
            }
        }

        public GridScreenController CallingScreenController
        {
            get { return this.ParentGridScreenController; }
            set { this.gridScreenControllerWeakReference = new WeakReference<GridScreenController>(value); }
        }

        public ScreenMode ScreenMode { get; set; }

        public bool IsViewMode => this.ScreenMode == ScreenMode.Detail;

        public bool IsAddMode => this.ScreenMode == ScreenMode.Add;

        /// <summary>After a save the detail stays open for the next new row.</summary>
        public bool IsContinuousInput { get; set; }

        public UIView MainView => this.TableView;

        /// <summary>Sets the value of the entry field of that name.</summary>
        public void Set(String modelField, String value)
        {
            this.EntryFields.First(f => f.ModelField == modelField).Value = value;
        }

        /// <summary>The moved field's place among the text fields, as "3/12".</summary>
        public String TitleSuffix { get; set; }

        public String DetailTitle
        {
            set { this.detailTitle = value; }
        }

        public Object Data
        {
            get { return this.data; }
            set { this.data = value; }
        }

        public List<EntryField> EntryFields
        {
            get { return this.entryfields; }
            set { this.entryfields = value; }
        }

        public ButtonType[] ToolbarButtonsType
        {
            get { return this.toolbarButtonsType; }
            set { this.toolbarButtonsType = value; }
        }


        /// <summary>The name the screen shows its content under (SetNavigationTitle).</summary>
        protected string screenName;

        /// <summary>
        /// The table view shows the data controller's rows again, a cell each with its columns'
        /// values, then the action runs.
        /// </summary>
        public void ReloadTable(Action completed)
        {
            this.BeginInvokeOnMainThread(() =>
            {
                this.screenDataSource.EntryFields = this.EntryFields = this.TableDataController.Rows.Cast<IDictionary<string, object>>().Select(row => new EntryField { Header = string.Join(", ", row.Values) }).ToList();
                this.TableView.ReloadData();
                completed?.Invoke();
            });
        }

        /// <summary>
        /// The rows of the table the data controller's parent names, in its database, come from the
        /// bridge and show, titled by the parent; a failing request shows its error.
        /// </summary>
        public void LoadTable()
        {
            var dataController = TableDataController;
            var parent = dataController.SelectedParentItem;
            screenName = parent.DisplayName;
            dataController.ExecuteBridgeMethodAsync().ContinueOnAnyThread(t =>
            {
                if (t.IsFaulted)
                {
                    dataController.CheckExceptionTask(t);
                    return;
                }
                dataController.SetResponse(t.Result, parent, CommandType.Select);
                ReloadTable(() => SetNavigationTitle(parent.Method.ToGroupType()));
            });
        }

        /// <summary>The title: the screen's name, under what its parent is.</summary>
        public void SetNavigationTitle(ProgLib.Model.DetailsGroupType groupType)
        {
            this.Title = groupType + ": " + this.screenName;
        }

        public virtual void LoadData(object data)
        {
            this.DataController = new BaseDataController(this);
            this.Data = data;
            this.DataController.LoadData(data, this.gridScreenControllerWeakReference != null && this.gridScreenControllerWeakReference.TryGetTarget(out var grid) ? grid.Screen?.FormDefinition : null);
            this.screenDataSource.EntryFields = this.EntryFields = this.DataController.DetailScreenDataItems;

            this.RefreshDisplay();
        }

        /// <summary>
        /// Hands the edited values back to the calling grid; a screen that holds none (a table's
        /// rows) hands nothing.
        /// </summary>
        public virtual void Save()
        {
            if (this.Data != null)
                this.CompleteAfterSave(0);
        }

        /// <summary>
        /// Writes the entry fields' values into the row (a bridge's row: its values by name) and
        /// gives the row.
        /// </summary>
        private void CreateResponseData(Action<object> responseAction)
        {
            foreach (var field in this.EntryFields)
            {
                if (this.Data is IDictionary<string, object> values)
                {
                    values[field.ModelField] = field.Value;
                    continue;
                }
                var property = this.Data.GetType().GetProperty(field.ModelField);
                if (property != null && property.CanWrite)
                    property.SetValue(this.Data, property.PropertyType == typeof(bool) ? field.Value == "1"
                        : Convert.ChangeType(field.Value, Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType));
            }
            responseAction(this.Data);
        }

        /// <summary>
        /// The fields' cells are made again, and their text fields are the keyboard navigator's.
        /// </summary>
        private void RefreshDisplay()
        {
            this.TableView?.ReloadData();
            this.keyboardNavigator?.SetTextFields();
        }

        public void CompleteAfterSave(Int32 newSelectedRow)
        {
            this.CreateResponseData(item =>
            {
                this.ParentGridScreenController.CompleteAfterSave(item);
                this.AfterSave(newSelectedRow);
            });
        }

        private void RefreshDisplayHandler(object sender, System.EventArgs args)
        {
            this.RefreshDisplay();
        }

        private void RefreshDisplayRequestedHandler(object sender, System.EventArgs args)
        {
            this.RefreshDisplay();
        }

        #endregion
    }
}
