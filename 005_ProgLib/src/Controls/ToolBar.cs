using ProgLib.Interfaces;
using ProgLib.Utility;
using System;
using System.Collections.Generic;
using UIKit;

using EvviVio.Instruments;
using EvviVio.Interfaces;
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
        private static OrderedDictionary<ButtonType, string> images;
        private static Dictionary<ButtonType, string> callBacks;
        private WeakReference<IToolbarAction> toolbarDeleagte;

        private static void InitImages()
        {
            images = new OrderedDictionary<ButtonType, string>();
            // Only Back and Refresh get image entries here.
            images.Add(ButtonType.Back, ApplicationHelper.TextHelper.GetByIndex(ButtonType.Back.ToInt()));
            images.Add(ButtonType.Refresh, ApplicationHelper.TextHelper.GetByIndex(ButtonType.Refresh.ToInt()));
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
            UIBarButtonItem previousBarButton = null;
            // Goes from last to first. SetRightBarButtonItems replaces the whole set on each pass,
            // so what is left shown is the set from the final pass.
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
                    var viewButton = new ToolbarButton(images.GetByKey(button), (sender) => { Button_Click(sender); }, button);
                    viewButton.TintColor = iOSHelper.NavigationBarText;

                    // On screens 320 points wide or less, each button is 12% of the screen: 38.4
                    // points at 320.
                    if (iOSHelper.ScreenWidth <= 320)
                    {
                        var width = iOSHelper.ScreenWidth * 0.12f;
                        viewButton.Width = width;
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

                    if (previousBarButton != null)
                    {
                        viewController.NavigationItem.SetRightBarButtonItems(
                            new UIBarButtonItem[] { previousBarButton, viewButton, buttonSpace }, false);
                    }
                    else
                    {
                        viewController.NavigationItem.SetRightBarButtonItems(
                            new UIBarButtonItem[] { viewButton, buttonSpace }, false);
                    }

                    previousBarButton = viewButton;
            }
            // Held weakly; taps after the action object is gone do nothing.
            toolbarDeleagte = new WeakReference<IToolbarAction>(toolbarAction);
        }

        /// <summary>
        /// Sets the toolbar delegate.
        /// </summary>
        /// <value>The toolbar delegate.</value>
        public IToolbarAction ToolbarDelegate
        {
            set => toolbarDeleagte = new WeakReference<IToolbarAction>(value);
        }

        /// <summary>
        /// Inits the callbacks.
        /// </summary>
        private static void InitCallbacks()
        {
            // nameof keeps these names in step with the interface when its members are renamed.
            callBacks = new Dictionary<ButtonType, string>();
            callBacks.Add(ButtonType.Back, nameof(IToolbarAction.OnBackButtonPressed));
            callBacks.Add(ButtonType.Send, nameof(IToolbarAction.OnSendPressed));
            callBacks.Add(ButtonType.Refresh, nameof(IToolbarAction.OnRefreshPressed));
            callBacks.Add(ButtonType.Help, nameof(IToolbarAction.OnHelpPressed));
            callBacks.Add(ButtonType.Add, nameof(IToolbarAction.OnAddPressed));
            callBacks.Add(ButtonType.Save, nameof(IToolbarAction.OnSavePressed));
            callBacks.Add(ButtonType.PrintPreview, nameof(IToolbarAction.OnPrintPreviewPressed));
            callBacks.Add(ButtonType.Print, nameof(IToolbarAction.OnPrintPressed));
            callBacks.Add(ButtonType.PageLayout, nameof(IToolbarAction.OnPageLayoutPressed));
            callBacks.Add(ButtonType.PageSetup, nameof(IToolbarAction.OnPageSetupPressed));
            callBacks.Add(ButtonType.ShowGraph, nameof(IToolbarAction.OnShowGraphPressed));
            callBacks.Add(ButtonType.TouchOn, nameof(IToolbarAction.OnTouchPressed));
            callBacks.Add(ButtonType.ToggleView, nameof(IToolbarAction.OnToggleViewPressed));
            callBacks.Add(ButtonType.SignIn, nameof(IToolbarAction.OnSignInPressed));
            callBacks.Add(ButtonType.Settings, nameof(IToolbarAction.OnSettingsPressed));
            callBacks.Add(ButtonType.UserManual, nameof(IToolbarAction.OnUserManualPressed));
            callBacks.Add(ButtonType.Edit, nameof(IToolbarAction.OnEditPressed));
            callBacks.Add(ButtonType.Series, nameof(IToolbarAction.OnSeriesPressed));
            callBacks.Add(ButtonType.Approve, nameof(IToolbarAction.OnApprovePressed));
            callBacks.Add(ButtonType.Cancel, nameof(IToolbarAction.OnCancelPressed));
            callBacks.Add(ButtonType.Preview, nameof(IToolbarAction.OnPreviewPressed));
           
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
            toolbarDeleagte?.TryGetTarget(out toolbarAction);
            if (toolbarAction == null)
            {
                return;
            }
            var type = toolbarAction.GetType();
            // Looks up a public method on the runtime type and calls it with no arguments, so
            // handlers must be public and take no parameters; overloads with the same name make
            // GetMethod throw.
            var method = type.GetMethod(methodName);
            method?.Invoke(toolbarAction, null);
        }
    }
}
