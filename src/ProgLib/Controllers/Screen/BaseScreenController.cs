using System;
using System.Collections.Generic;
using Foundation;
using UIKit;
using ProgLib.Model;
using ProgLib.Controllers.Data;
using EvviVio.Model.Screens;
using ProgLib.Interfaces;
using ProgLib.Controls;
using System.Linq;
using EvviVio.Enumeration;
using ProgLib.Instruments;

namespace ProgLib.Controllers.Screen
{
    /// <summary>
    /// Base screen: sets the shared navigation bar and the toolbar from the screen properties, and
    /// picks the next screen from the child screen list after a button tap.
    /// </summary>
    public class BaseScreenController : OrientationScreenController, IBridgeCaller
    {

        private Boolean showNavBar;
        private ButtonType lastclickedtype = ButtonType.Undefined;
        private ScreenData screen;
        private Parent parent = new Parent();
        private BaseDataController dataController;
        private Int32 selectedRow;

        private Boolean dataRefresh;

        private Toolbar toolbar;


        public BaseScreenController() { }

        public BaseScreenController(String nibName, NSBundle bundle) : base(nibName, bundle) { }

        public virtual void SetTitle(string title)
        {
            this.Title = title;
        }

        public override void AfterViewDidLoad()
        {
            base.AfterViewDidLoad();

            // The navigation bar is hidden by default. Every appearance reapplies this flag, since
            // all screens share the root navigation controller's bar.
            this.showNavBar = false;
            SetNeedsStatusBarAppearanceUpdate();

            // The screen starts its parts: its data controller, toolbar, state and title.
            if (this.DataController == null)
                this.CreateDataController();
            this.DataController.ScreenController = this;
            this.CreateToolbar();
            this.Toolbar.ShowToolBar(this.DataController, this, this.Screen?.ButtonsType ?? new ButtonType[0]);
            this.ShowHideToolbar();
            this.InitProperties();
            this.InitState();
            this.SetTitle();
        }

        public override void AfterViewWillAppear()
        {
            base.AfterViewWillAppear();
            var appdlg = (ProgLibApplication)UIApplication.SharedApplication.Delegate;

            var rootviewcontroller = appdlg.Window.RootViewController as UINavigationController;
            rootviewcontroller?.SetNavigationBarHidden(!this.showNavBar, true);
        }

        public virtual void InitState(){
        }

        /// <summary>The screen no longer runs what was set to run after its load and layout.</summary>
        public void ClearActions()
        {
            this.AfterViewDidLoadAction = null;
            this.AfterViewDidLayoutSubviewsAction = null;
        }

        /// <summary>The screen shows another over itself.</summary>
        public void Add(UIViewController screenController)
        {
            this.PresentViewController(screenController, true, null);
        }

        public void CreateToolbar()
        {
            this.Toolbar = new Toolbar();
        }

        public void ShowHideNavBar (Boolean showNavBar)
        {
            this.showNavBar = showNavBar;
            var appdlg = (ProgLibApplication)UIApplication.SharedApplication.Delegate;
            var rootviewcontroller = appdlg.Window.RootViewController as UINavigationController;
            rootviewcontroller?.SetNavigationBarHidden(!this.showNavBar, true);
        }

        public void ShowHideToolbar()
        {
            // Hidden only when DefaultNavigation is "none" and HomeButton is explicitly false. A
            // null ScreenProperties makes both tests false, so the toolbar shows.
            this.toolbar.Hidden = this.Screen?.ScreenProperties?.DefaultNavigation == "none" && this.Screen?.ScreenProperties?.HomeButton == false;
            this.toolbar.ConfigureHomeButtonType(this.Screen?.ScreenProperties?.DefaultNavigation);
            this.toolbar.HomeButton = this.Screen?.ScreenProperties?.HomeButton == true;
            // Runs after ConfigureHomeButtonType so that a home button with no default navigation
            // ends up as Close.
            if(this.toolbar.HomeButton == true && string.IsNullOrEmpty(this.Screen?.ScreenProperties?.DefaultNavigation))
            {
                this.toolbar.HomeButtonType = ButtonType.Close;
            }
        }

        public virtual void ApplyTheme()
        {
            this.View.ApplyTheme();
        }

        public virtual Type DefaultScreenController { get { return typeof(BaseScreenController); } }

        #region Properties

        public Boolean ShowNavBar
        {
            get { return this.showNavBar; }
            // Setting the property also applies it to the navigation bar at once.
            set { this.showNavBar = value; this.ShowHideNavBar(this.showNavBar); }
        }

        public ButtonType LastClickedButtonType
        {
            get { return this.lastclickedtype; }
            set { this.lastclickedtype = value; }
        }

        public  ScreenData Screen
        {
            get { return this.screen; }
            set { this.screen = value; }
        }

        /// <summary>What the screen keeps for itself, by key.</summary>
        public ScreenSession Session { get; } = new ScreenSession();

        /// <summary>The screen goes: dismissed where it was presented, else taken off its navigation.</summary>
        public virtual void Close()
        {
            if (PresentingViewController != null)
                DismissViewController(true, null);
            else
                NavigationController?.PopViewController(true);
        }

        /// <summary>What the screen's view shows.</summary>
        public ProgLib.Controllers.View.ScreenView ViewController => viewController ??= new ProgLib.Controllers.View.ScreenView(this);
        private ProgLib.Controllers.View.ScreenView viewController;

        /// <summary>The messages the screen shows about what it was asked to do.</summary>
        public DialogActivity DialogActivity { get; } = new DialogActivity();

        public  Parent Parent
        {
            get { return parent; }
            set { parent = value; }
        }

        public BaseDataController DataController
        {
            get { return this.dataController; }
            set { this.dataController = value; }
        }


        public Int32 SelectedRow
        {
            get { return this.selectedRow; }
            set
            {
                this.selectedRow = value;
            }
        }
        public Boolean DataRefresh
        {
            get { return this.dataRefresh; }
            set { this.dataRefresh = value; }
        }

        /// <summary>
        /// The size of the screen's menus; the normal one unless it is set.
        /// </summary>
        public MenuStyle MenuStyle { get; set; }

        /// <summary>The data controller the screen's content is driven by, as a table's.</summary>
        public TableDataController TableDataController => DataController as TableDataController;

        public TableDataController ContentViewController => TableDataController;

        /// <summary>The screen this one was opened from: the one under it, else the one presenting it.</summary>
        public BaseScreenController Controller => (NavigationController?.ViewControllers.TakeWhile(screen => screen != this).LastOrDefault() ?? PresentingViewController) as BaseScreenController;

        /// <summary>The detail screen this one is, else the one it presents.</summary>
        public DetailScreenController DetailScreenController => this as DetailScreenController ?? PresentedViewController as DetailScreenController;

        /// <summary>What a detail screen shows.</summary>
        public object Data => (this as DetailScreenController)?.Data;

        /// <summary>Whether the screen's entries were changed here and are not saved yet.</summary>
        public bool HasLocalChange { get; set; }

        public void OnLocalChange()
        {
            HasLocalChange = true;
        }

        /// <summary>A delete is done: a grid leaves its deleting state and shows its rows.</summary>
        public void OnDeleteCompleted()
        {
            if (this is GridScreenController grid)
            {
                grid.ControllerState = ProgLib.Controls.ControllerState.None;
                grid.LoadData();
            }
        }

        #endregion

        #region IBridgeCaller implementation
        public virtual void tapOnDisclosure(int index)
        {
            FileManager.LogMessage("BASESCREENCONTROLLER-tapOnDisclosure: Disclosure is tapped");
        }

        public void ShowNextScreen (Boolean ignoreDetermineChildScreen = false)
        {
            if (this.Screen != null)
            {
                
                if (this.Screen?.ChildScreens != null)
                {
                    if (this.Screen?.ChildScreens?.Count > 0)
                    {
                        Predicate<KeyValuePair<ButtonType, String>> predicate;

                        //Predicate
                        predicate = p => p.Key == this.LastClickedButtonType;
                        // A child screen normally matches on the last clicked button alone. On
                        // Save, Select and Close entries also match, and without a Parent a Save
                        // entry counts only if its value is "$.Add".
                        if (this.LastClickedButtonType == ButtonType.Save)
                        {
                            //When processing save event,  we need to look for add mode
                            if (this.Parent == null)
                            {
                                predicate = p => (p.Key == ButtonType.Save && p.Value == "$.Add" || p.Key == ButtonType.Select || p.Key == ButtonType.Close);
                            }
                            else
                            {
                                predicate = p => (p.Key == ButtonType.Save || p.Key == ButtonType.Select || p.Key == ButtonType.Close);
                            }
                        }

                        // What is the type of this screen and is there any child screen that has an order for the same screen type
                        var queryresults = this.Screen.ChildScreens.FindAll(predicate);
                        if (queryresults != null)
                        {
                            foreach (var item in queryresults)
                            {

                                // Values have the form "Screen.Action"; "$.Add" splits into "$"
                                // and "Add". Values without a dot are skipped.
                                var parts = item.Value.Split(new Char[] { '.' });
                                if (parts.Length < 2)
                                {
                                    continue;
                                }

                                //Has the screen defined?
                                var screenname = AppScreen.FirstOrDefault(p => p.Value.Screens.Contains(parts[0]));
                                // FirstOrDefault on key/value pairs yields the default pair when
                                // nothing matches, so equality with an empty pair means the screen
                                // is not defined.
                                if (screenname.Equals(new KeyValuePair<String, AppScreenItem>()))
                                {
                                    FileManager.LogMessage("BASESCREENCONTROLLER: Screen not defined." + parts[0]);
                                    continue;
                                }

                                //Get and Set the screen's properties
                                UIViewController screen;
                                BaseScreenController screencontroller;
                                screen = this.LoadScreen(screenname.Key);
                                //Check is resolved screen is base type
                                if (!(screen is BaseScreenController))
                                {
                                    FileManager.LogMessage("BASESCREENCONTROLLER: Resolved screen is not base type." + screen.GetType().Name);
                                    continue;
                                }
                                screencontroller = screen as BaseScreenController;
                                this.SetData(screencontroller, item);

                                //Set the navigation
                                var appdelegate = (ProgLibApplication)UIApplication.SharedApplication.Delegate;
                                var uinavigationcontroller = (appdelegate.Window.RootViewController as UINavigationController);
                                uinavigationcontroller.PushViewController(screencontroller, true);

                                // The first usable match wins; later matches are never tried.
                                return;
                            }
                        }
                    }
                }
            }

                // Reached when no child screen matched: resolve ItemGridScreenController, mark it
                // as back navigation and pop this screen.
                UIViewController screenresolved;
                screenresolved = this.LoadScreen("ItemGridScreenController");
                
                if (!(screenresolved is GridScreenController))
                {
                    FileManager.LogMessage("BASESCREENCONTROLLER: Resolved screen is not base type." + screenresolved.GetType().Name);
                    return;
                }
                
                var screencontrollerresolved = screenresolved as BaseScreenController;
                // Callers that already chose the child screen pass true to keep
                // DetermineChildScreen from running again.
                if (!ignoreDetermineChildScreen)
                {
                    this.DetermineChildScreen(screencontrollerresolved);
                }

                ((GridScreenController)screencontrollerresolved).isBackNavigation = true;
                this.PopScreen();
                FileManager.LogMessage("BASESCREENCONTROLLER: Decision to use;" + screenresolved);
                // Cleared so the next call does not reuse the previous button's match.
                this.LastClickedButtonType = ButtonType.Undefined;
            }

            public Toolbar Toolbar
            {
            get { return this.toolbar; }
            set { this.toolbar = value; }
            }

            #endregion


            #region IDataRequest implementation

            /// <summary>
            /// This method is for adding the screen initialization
            /// </summary>
            public void CreateDataController()
            {
                // The screen's definition names its data controller's type; without one it gets
                // the base controller.
                this.DataController = this.Screen?.DataController == null ? new BaseDataController(this)
                    : (BaseDataController)Activator.CreateInstance(this.Screen.DataController);
            }

            public virtual void InitProperties()
            {

            }

            public virtual void SetTitle()
            {

            }

            #endregion

            #region IBridgeCaller

            public void RequestStarted(BridgeRequest bridgeRequest)
            {
            // The screen's busy indicator shows until the response is in.
            InvokeOnMainThread(ProgressActivity.ShowProgressDialog);
            }

            public void RequestCompleted(BridgeResponse bridgeResponse)
            {
            BeginInvokeOnMainThread(ProgressActivity.HideProgressDialog);
            }
            #endregion

            #region Screens

            /// <summary>
            /// The screens the app knows: a screen controller's name, the type it is made of and
            /// the screen names it shows.
            /// </summary>
            public static Dictionary<String, AppScreenItem> AppScreen { get; } = new Dictionary<String, AppScreenItem>
            {
                { "ItemGridScreenController", new AppScreenItem(typeof(MainGridScreenController), "Grid", "Item") },
                { "DetailScreenController", new AppScreenItem(typeof(DetailScreenController), "Detail") },
                { "QueryStudioScreenController", new AppScreenItem(typeof(QueryStudioScreenController), "Query") },
                { Enumeration.Constants.MYSQL_ADD_TO_TABLE_KEY, new AppScreenItem(typeof(MySql.MySqlTableAddEditScreenController), "TableAddEdit") },
            };

            /// <summary>
            /// A new controller of the screen registered under the given name.
            /// </summary>
            public UIViewController LoadScreen(String screenName)
            {
                return (UIViewController)Activator.CreateInstance(AppScreen[screenName].ScreenController);
            }

            /// <summary>
            /// Hands the child screen its context: this screen's definition, its selected row, its
            /// data controller and its own parent.
            /// </summary>
            public void SetData(BaseScreenController screenController, KeyValuePair<ButtonType, String> item)
            {
                screenController.Parent = new Parent
                {
                    Screen = this.Screen,
                    Data = (this as GridScreenController)?.GridView?.SelectedItem<object>(),
                    DataController = this.DataController,
                    ParentParent = this.Parent
                };
            }

            public virtual String DetermineChildScreen(BaseScreenController screenController)
            {
                return (this.Screen as BridgeScreenData)?.DetermineChildScreen;
            }

            /// <summary>
            /// The inner button of this screen's toolbar button of the given type; null when the
            /// toolbar has none.
            /// </summary>
            public UIButton GetButton(ButtonType buttonType)
            {
                return this.Toolbar?.Buttons.FirstOrDefault(b => b.ButtonType == buttonType)?.Button;
            }

            #endregion
        }
    }
