using ProgLib.Interfaces;
using ProgLib.Utility;
using System;
using System.Collections.Generic;
using UIKit;

using EvviVio.Instruments;
using EvviVio.Enumeration;

namespace ProgLib.Controls
{
    /// <summary>
    /// Builds right-side navigation buttons and routes each tap, by method name, to the weakly held
    /// IToolbarAction.
    /// </summary>
    public class Toolbar
    {
        /// <summary>
        /// Static maps shared by all toolbars and rebuilt on every ShowToolBar call.
        /// </summary>
        private static EvviVio.Instruments.OrderedDictionary<ButtonType, string> images;
        private static Dictionary<ButtonType, string> callBacks;
        private WeakReference<IToolbarAction> toolbarDelegate;
        private WeakReference<UIViewController> toolbarViewController;

        /// <summary>
        /// The buttons a screen shows in a state, right and left of its bar.
        /// </summary>
        private static readonly Dictionary<ToolbarButtonsState, ButtonType[]> rightButtonsStates = new Dictionary<ToolbarButtonsState, ButtonType[]>
        {
            { ToolbarButtonsState.WebPage, new[] { ButtonType.Refresh, ButtonType.ExportButton, ButtonType.DashButton } }
        };
        private static readonly Dictionary<ToolbarButtonsState, ButtonType[]> leftButtonsStates = new Dictionary<ToolbarButtonsState, ButtonType[]>
        {
            { ToolbarButtonsState.WebPage, new[] { ButtonType.BackButton, ButtonType.ForwardButton } }
        };

        private static void InitImages()
        {
            images = new EvviVio.Instruments.OrderedDictionary<ButtonType, string>();
            // Each button type gets the image that the text of its number names.
            foreach (ButtonType type in Enum.GetValues(typeof(ButtonType)))
                images.Add(type, ApplicationHelper.TextHelper.GetByIndex(type.ToInt()));
        }

        /// <summary>
        /// Shows the tool bar.
        /// </summary>
        /// <param name="toolbarAction">Toolbar action.</param>
        /// <param name="viewController">View controller.</param>
        /// <param name="buttonsType">Buttons type.</param>
        public void ShowToolBar(IToolbarAction toolbarAction, UIViewController viewController,
                                ButtonType[] buttonsType)
        {
            InitImages();
            InitCallbacks();
            Buttons.Clear();
            UIBarButtonItem previousBarButton = null;
            var barButtons = new List<UIBarButtonItem>();
            // Goes from last to first. Each pass adds its button and spacer to those of the passes
            // before, and SetRightBarButtonItems shows them all.
            for (int i = buttonsType.Length - 1; i >= 0; i--)
            {
                var button = buttonsType[i];
                var buttonSpace = new UIBarButtonItem(UIBarButtonSystemItem.FixedSpace)
                {
                    Width = 7
                };

                // The spacer is 7 wide for the first pass and 0 after that, unless the position
                // rules below override it.
                if (previousBarButton != null)
                {
                    buttonSpace.Width = 0;
                }
                    var viewButton = new ToolbarButton(images.GetByKey(button), (sender) => { Button_Click(sender); }, button) { ScreenController = viewController };
                    viewButton.TintColor = iOSHelper.NavigationBarText;

                    // On screens 320 points wide or less, each button is 12% of the screen: 38.4
                    // points at 320.
                    if (iOSHelper.ScreenWidth <= 320)
                    {
                        viewButton.Width = iOSHelper.ScreenWidth * 0.12f;
                    }

                    if (i == buttonsType.Length - 1)
                    {
                        // Integer division: 7 / 2 is 3.
                        buttonSpace.Width = 7 / 2;
                    }
                    else if (i == 0)
                    {
                        buttonSpace.Width = 4;
                    }

                    barButtons.Add(viewButton);
                    Buttons.Insert(0, viewButton);
                    barButtons.Add(buttonSpace);
                    viewController.NavigationItem.SetRightBarButtonItems(barButtons.ToArray(), false);

                    previousBarButton = viewButton;
            }
            // Held weakly; taps after the action object is gone do nothing.
            toolbarDelegate = new WeakReference<IToolbarAction>(toolbarAction);
            toolbarViewController = new WeakReference<UIViewController>(viewController);
        }

        /// <summary>The images of the export and home buttons, and the screen's own buttons.</summary>
        public UIImage ExportImg { get; set; }

        public UIImage HomeImg { get; set; }

        public ButtonType[] ProgButtons { get; set; }

        public ButtonType[] GetRightButtonsState(ToolbarButtonsState state) => rightButtonsStates[state];

        public ButtonType[] GetLeftButtonsState(ToolbarButtonsState state) => leftButtonsStates[state];

        /// <summary>
        /// The buttons are shown right of the bar of the screen the toolbar was shown on, with its
        /// handlers.
        /// </summary>
        public void AddRightButtons(ButtonType[] buttonsType)
        {
            IToolbarAction toolbarAction = null;
            UIViewController viewController = null;
            toolbarDelegate?.TryGetTarget(out toolbarAction);
            toolbarViewController?.TryGetTarget(out viewController);
            var leftButtons = Buttons.FindAll(b => viewController.NavigationItem.LeftBarButtonItems?.Contains(b) ?? false);
            ShowToolBar(toolbarAction, viewController, buttonsType);
            Buttons.AddRange(leftButtons);
        }

        /// <summary>The buttons are shown left of the bar, with the same handlers.</summary>
        public void AddLeftButtons(ButtonType[] buttonsType)
        {
            UIViewController viewController = null;
            toolbarViewController?.TryGetTarget(out viewController);
            var buttons = Array.ConvertAll(buttonsType, type => new ToolbarButton(images.GetByKey(type), Button_Click, type));
            Buttons.AddRange(buttons);
            viewController.NavigationItem.SetLeftBarButtonItems(buttons, false);
        }

        public void SetButtonsEnable(bool enabled)
        {
            Buttons.ForEach(b => b.Button.Enabled = enabled);
        }

        public void SetButtonEnabled(ButtonType buttonType, bool enabled)
        {
            Buttons.FindAll(b => b.ButtonType == buttonType).ForEach(b => b.Button.Enabled = enabled);
        }

        /// <summary>
        /// Sets the toolbar delegate.
        /// </summary>
        /// <value>The toolbar delegate.</value>
        public IToolbarAction ToolbarDelegate
        {
            get => toolbarDelegate != null && toolbarDelegate.TryGetTarget(out var toolbarAction) ? toolbarAction : null;
            set => toolbarDelegate = new WeakReference<IToolbarAction>(value);
        }

        /// <summary>
        /// Inits the callbacks.
        /// </summary>
        private static void InitCallbacks()
        {
            // nameof keeps these names in step with the interface when its members are renamed.
            // Each button reaches the handler of its kind; a type with no entry reaches none.
            callBacks = new Dictionary<ButtonType, string>();
            callBacks.Add(ButtonType.Back, nameof(IToolbarAction.home));
            callBacks.Add(ButtonType.HomeButton, nameof(IToolbarAction.home));
            callBacks.Add(ButtonType.Send, nameof(IToolbarAction.mail));
            callBacks.Add(ButtonType.Refresh, nameof(IToolbarAction.refresh));
            callBacks.Add(ButtonType.Help, nameof(IToolbarAction.help));
            callBacks.Add(ButtonType.UserManual, nameof(IToolbarAction.help));
            callBacks.Add(ButtonType.Add, nameof(IToolbarAction.add));
            callBacks.Add(ButtonType.Save, nameof(IToolbarAction.save));
            callBacks.Add(ButtonType.SaveButton, nameof(IToolbarAction.save));
            callBacks.Add(ButtonType.ShowGraph, nameof(IToolbarAction.chart));
            callBacks.Add(ButtonType.Settings, nameof(IToolbarAction.settings));
            callBacks.Add(ButtonType.Edit, nameof(IToolbarAction.edit));
            callBacks.Add(ButtonType.Approve, nameof(IToolbarAction.apply));
            callBacks.Add(ButtonType.Cancel, nameof(IToolbarAction.undo));
            callBacks.Add(ButtonType.Preview, nameof(IToolbarAction.detail));
            callBacks.Add(ButtonType.Query, nameof(IToolbarAction.query));
            callBacks.Add(ButtonType.Delete, nameof(IToolbarAction.delete));
            callBacks.Add(ButtonType.Search, nameof(IToolbarAction.search));
            callBacks.Add(ButtonType.Rows, nameof(IToolbarAction.size));
            callBacks.Add(ButtonType.Chart, nameof(IToolbarAction.chart));
            callBacks.Add(ButtonType.ForwardButton, nameof(IToolbarAction.next));
            callBacks.Add(ButtonType.BackButton, nameof(Controllers.Data.BaseDataController.prev));
            callBacks.Add(ButtonType.ExportButton, nameof(IToolbarAction.mail));
            callBacks.Add(ButtonType.DashButton, nameof(IToolbarAction.checkin));
            callBacks.Add(ButtonType.AddEditDelete, nameof(IToolbarAction.addeditdelete));
            callBacks.Add(ButtonType.Database, nameof(IToolbarAction.database));
           
        }

        /// <summary>
        /// Buttons the click.
        /// </summary>
        /// <param name="button">Button.</param>
        private void Button_Click(ToolbarButton button)
        {
            // Types with no entry keep an empty name, which matches no method, so nothing is
            // called.
            var methodName = string.Empty;
            if (callBacks.ContainsKey(button.ButtonType))
            {
                methodName = callBacks[button.ButtonType];
            }
            IToolbarAction toolbarAction = null;
            toolbarDelegate?.TryGetTarget(out toolbarAction);
            if (toolbarAction == null)
            {
                return;
            }
            var type = toolbarAction.GetType();
            // Looks up a public method on the runtime type and calls it with the button, so
            // handlers must be public and take the ToolbarButton; overloads with the same name
            // make GetMethod throw. A button with no handler of its own goes to the action's
            // ToolbarAction, where it has one.
            var method = type.GetMethod(methodName) ?? type.GetMethod("ToolbarAction");
            method?.Invoke(toolbarAction, new object[] { button });
        }

        /// <summary>The buttons shown, in the order of their types.</summary>
        public List<ToolbarButton> Buttons { get; } = new List<ToolbarButton>();

        /// <summary>
        /// Whether the toolbar is hidden, and its home button: whether it has one and of what type.
        /// </summary>
        public bool Hidden { get; set; }

        public bool HomeButton { get; set; }

        public ButtonType HomeButtonType { get; set; } = ButtonType.HomeButton;

        /// <summary>
        /// The home button is of the type the screen's default navigation names (as "Back"), else
        /// a home button.
        /// </summary>
        public void ConfigureHomeButtonType(string defaultNavigation)
        {
            HomeButtonType = Enum.TryParse(defaultNavigation, out ButtonType buttonType) ? buttonType : ButtonType.HomeButton;
        }
    }
}
