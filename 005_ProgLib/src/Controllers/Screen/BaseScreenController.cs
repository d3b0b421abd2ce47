using System;
using System.Collections.Generic;
using System.Reflection;
using Foundation;
using UIKit;
using ProgLib.Model;
using EvviVio.Messages;
using EvviVio.Model.Model.Gui;
using EvviVio.Interfaces.Screen;
using ProgLib.Controllers.Detail;
using EvviVio.Interfaces.Data;
using ProgLib.Controllers.Data;
using ObjCRuntime;
using EvviVio.Extensions;
using EvviVio.Model.Screens;
using EvviVio.Model.Gui;
using ProgLib.Interfaces;
using ProgLib.Controls;
using System.Linq;
using static EvviVio.Database.Constants;
using EvviVio.Enumeration;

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
        }

        public override void AfterViewWillAppear()
        {
            base.AfterViewWillAppear();
            var appdlg = (AppDelegate)UIApplication.SharedApplication.Delegate;

            var rootviewcontroller = appdlg.Window.RootViewController as UINavigationController;
            rootviewcontroller.SetNavigationBarHidden(!this.showNavBar, true);
        }

        public virtual void InitState(){
        }

        public void CreateToolbar()
        {
            this.Toolbar = new Toolbar("ToolbarScreenController", null, null);
        }

        public void ShowHideNavBar (Boolean showNavBar)
        {
            this.showNavBar = showNavBar;
            var appdlg = (AppDelegate)UIApplication.SharedApplication.Delegate;
            var rootviewcontroller = appdlg.Window.RootViewController as UINavigationController;
            rootviewcontroller.SetNavigationBarHidden(!this.showNavBar, true);
        }

        public void ShowHideToolbar()
        {
            // Hidden only when DefaultNavigation is "none" and HomeButton is explicitly false. A
            // null ScreenProperties makes both tests false, so the toolbar shows.
            this.toolbar.Hidden = this.Screen?.Screen?.ScreenProperties?.DefaultNavigation == "none" && this.Screen?.Screen?.ScreenProperties?.HomeButton == false;
            this.toolbar.ConfigureHomeButtonType(this.Screen?.Screen?.ScreenProperties?.DefaultNavigation);
            this.toolbar.HomeButton = this.Screen?.Screen?.ScreenProperties?.HomeButton == true;
            // Runs after ConfigureHomeButtonType so that a home button with no default navigation
            // ends up as Close.
            if(this.toolbar.HomeButton == true && string.IsNullOrEmpty(this.Screen?.Screen?.ScreenProperties?.DefaultNavigation))
            {
                this.toolbar.HomeButtonType = ButtonType.Close;
            }
        }

        public virtual void ApplyTheme()
        {
            this.ApplyColorsToControllerAndDescendants(this.View);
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

        #endregion

        #region IBridgeCaller implementation
        public virtual void tapOnDisclosure(int index)
        {
            WMTrace.Trace(WMTraceLevel.Info, "BASESCREENCONTROLLER-tapOnDisclosure", null, "Disclosure is tapped");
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
                                var xf = item.Value.Split(new Char[] { '.' });
                                if (xf.Length < 2)
                                {
                                    continue;
                                }

                                //Has the screen defined?
                                var screenname = AppScreen.FirstOrDefault(p => p.Value.Screens.Contains(xf[0]));
                                // FirstOrDefault on key/value pairs yields the default pair when
                                // nothing matches, so equality with an empty pair means the screen
                                // is not defined.
                                if (screenname.Equals(new KeyValuePair<String, AppScreenItem>()))
                                {
                                    WMTrace.Trace(WMTraceLevel.Error, "BASESCREENCONTROLLER", new NullReferenceException(xf[0]), "Screen not defined." + xf[0]);
                                    continue;
                                }

                                //Get and Set the screen's properties
                                UIViewController screen;
                                BaseScreenController screencontroller;
                                screen = this.LoadScreen(screenname.Key);
                                //Check is resolved screen is base type
                                if (screen.GetType().GetTypeInfo().BaseType != typeof(BaseScreenController))
                                {
                                    WMTrace.Trace(WMTraceLevel.Error, "BASESCREENCONTROLLER", new InvalidCastException(), "Resolved screen is not base type." + screen.GetType().Name);
                                    continue;
                                }
                                screencontroller = screen as BaseScreenController;
                                this.SetData(screencontroller, item);

                                //Set the navigation
                                var appdelegate = (AppDelegate)UIApplication.SharedApplication.Delegate;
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
                var appdlg = (AppDelegate)UIApplication.SharedApplication.Delegate;
                UIViewController screenresolved;
                screenresolved = this.LoadScreen("ItemGridScreenController");
                
                if (screenresolved.GetType().GetTypeInfo().BaseType != typeof(BaseScreenController))
                {
                    WMTrace.Trace(WMTraceLevel.Error, "BASESCREENCONTROLLER", new InvalidCastException(), "Resolved screen is not base type." + screenresolved.GetType().Name);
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
                WMTrace.Trace(WMTraceLevel.Info, "BASESCREENCONTROLLER", null, "Decision to use;" + screenresolved);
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
                this.DataController = new BaseDataController(this);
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
            // The indicator starts only when the shared message instance is a MessageManager;
            // otherwise the call does nothing.
            var indicator = EvviVio.Messages.Message.Instance as ProgLib.Messages.MessageManager;
            indicator?.StartProgressIndicator();
            }

            public void RequestCompleted(BridgeResponse bridgeResponse)
            {
            var indicator = EvviVio.Messages.Message.Instance as ProgLib.Messages.MessageManager;
            indicator?.StopProgressIndicator();
            }
            #endregion


        }
    }
