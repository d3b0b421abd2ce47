// The app's UI calls (its menus, the grid in front, a file chosen for export, the status), and a
// stand-in for its in-app store (the App Store's billing service is not rebuilt): the store's menu
// sells nothing, so nothing is ever bought or unlocked through it.
using System;
using System.Collections.Generic;
using System.Linq;
using EvviVio.Enumeration;
using EvviVio.Messages;
using EvviVio.Model.Screens;
using ProgLib.Enumeration;
using ProgLib.Model;
using ProgLib.Controllers.Data;
using ProgLib.Controllers.Screen;
using UIKit;

namespace ProgLib.Instruments
{
    public static class UIController
    {
        /// <summary>
        /// The store's menu for a set: it only says where purchases would be; nothing is bought.
        /// </summary>
        public static void ShowStoreMenu(BaseDataController dataController)
        {
            MessageHelper.ShowMessage(Resources.purchases);
        }

        /// <summary>
        /// The grid whose row was touched last (GridScreenController.tapOnDisclosure) while it is
        /// still shown (on top of its navigation, or presented), else the grid in front: the top of
        /// the key window's navigation, or the last grid it presents or that tops a navigation it
        /// presents.
        /// </summary>
        public static GridScreenController GridScreen
        {
            set => gridScreen = new WeakReference<GridScreenController>(value);
            get
            {
                if (gridScreen != null && gridScreen.TryGetTarget(out var touched)
                    && (touched.NavigationController?.TopViewController == touched || touched.ParentViewController != null || touched.PresentingViewController != null))
                    return touched;
                var root = UIApplication.SharedApplication.KeyWindow?.RootViewController;
                GridScreenController front = null;
                for (var screen = (root as UINavigationController)?.TopViewController ?? root; screen != null; screen = screen.PresentedViewController)
                    front = screen as GridScreenController ?? (screen as UINavigationController)?.TopViewController as GridScreenController ?? front;
                return front;
            }
        }

        private static WeakReference<GridScreenController> gridScreen;

        /// <summary>What the app last reported of its work (an export failed, why an upload failed).</summary>
        public static string StatusMessage { get; set; }

        /// <summary>The content chosen for export and the file it goes as.</summary>
        public static byte[] SelectedContent { get; private set; }
        public static string SelectedFile { get; set; }

        /// <summary>The background work is over: the grid in front stops showing it.</summary>
        public static void EndTaskFactory()
        {
            var grid = GridScreen;
            grid?.BeginInvokeOnMainThread(grid.ProgressActivity.HideProgressDialog);
        }

        /// <summary>
        /// The menu's entries listed on a select screen over the screen; an entry picked lists
        /// its choices, the export formats (CSV, XLS, PDF, as many as choices), and the one picked
        /// goes to the menu (Selected) with the entry's text and the choice's index.
        /// </summary>
        public static void ShowMenu(BaseScreenController screenController, Menu menu, string flavor, int choices)
        {
            var formats = new[] { AppConstants.CSV_FILE_EXTENSION, AppConstants.XLS_FILE_EXTENSION, AppConstants.PDF_FILE_EXTENSION }
                .Take(choices).Select(extension => extension.TrimStart('.').ToUpperInvariant()).ToList();
            SelectScreenController Select(string title, List<string> rows, Action<string, int> picked) => new SelectScreenController
            {
                Title = title,
                Screen = new ScreenData { ButtonsType = new[] { ButtonType.Rows } },
                Rows = rows,
                SelectHandler = picked
            };
            screenController.NavigationController.PushViewController(Select(menu.Title, menu.Items.Select(item => item.Text).ToList(), (entry, _) =>
                screenController.NavigationController.PushViewController(Select(entry, formats, (format, index) => menu.Selected(entry, index)), true)), true);
        }

        /// <summary>The screen in front, over which menus are shown.</summary>
        public static UIViewController ContentViewController => GridScreen;

        /// <summary>
        /// The ways a record's file goes to the server: its upload menu, the export formats, the
        /// one picked handed to selectHandler with the file's name.
        /// </summary>
        public static void ShowTableUploadOptionMenu(object mediatorObject, UIViewController contentViewController, Action<string, int> selectHandler, Configuration configuration)
        {
            var menu = new Menu { Title = configuration.FileName + configuration.Extension, Selected = selectHandler };
            menu.Items.Add(new MenuItem(configuration.FileName));
            ShowMenu((BaseScreenController)contentViewController, menu, MenuFieldController.SELECT_FLAVOR_VIEWMENU, 3);
        }

        /// <summary>
        /// A Yes/No question. The host's stand-in cannot wait for the answer on the thread that
        /// asks, so the question is shown as a message and answered No.
        /// </summary>
        public static ConfirmChoice ShowGetConfirmPlain(string question)
        {
            MessageHelper.ShowMessage(question);
            return ConfirmChoice.No;
        }

        /// <summary>
        /// The exported content, named fileName with its kind's extension, is the selected
        /// content and file. To mail, it goes as the mail's attachment (MailSender) from the grid in
        /// front; else the grid's column selection picks the columns handed to selectorHandler.
        /// </summary>
        public static void SelectWithSelector(byte[] content, bool mail = false, string fileName = null, string subject = null, string body = null, Action<List<string>> selectorHandler = null)
        {
            SelectedContent = content;
            SelectedFile = fileName + ExtensionOf(content);
            var grid = GridScreen;
            grid.BeginInvokeOnMainThread(() =>
            {
                if (mail)
                    MailSender.SendMail(subject, body, grid, content, SelectedFile);
                else
                    grid.ShowColumnSelection(selectorHandler);
            });
        }

        /// <summary>A file's extension by its first bytes: a PDF, an Excel workbook, else CSV text.</summary>
        static string ExtensionOf(byte[] content)
        {
            if (content.Length >= 4 && content[0] == '%' && content[1] == 'P' && content[2] == 'D' && content[3] == 'F')
                return AppConstants.PDF_FILE_EXTENSION;
            if (content.Length >= 4 && content[0] == 0xD0 && content[1] == 0xCF && content[2] == 0x11 && content[3] == 0xE0)
                return AppConstants.XLS_FILE_EXTENSION;
            return AppConstants.CSV_FILE_EXTENSION;
        }

        /// <summary>
        /// The errors the grid in front's requests left are shown, once; true when there were.
        /// </summary>
        public static bool AlertIfAutoDisplayErrors()
        {
            var exceptions = GridScreen?.Requester.Exceptions;
            if (exceptions == null || exceptions.Count == 0)
                return false;
            MessageHelper.ShowMessage(string.Join("\n", exceptions.Select(exception => exception.Message)), true);
            exceptions.Clear();
            return true;
        }

        /// <summary>The export menu of the data controller's grid (ExportDataController).</summary>
        public static void ShowExportTableMenu(TableDataController dataController)
        {
            new ExportDataController(dataController.GridScreenController).ShowMenu();
        }

        /// <summary>The row of that index of the grid in front, in its row detail.</summary>
        public static void ShowRowDetailDisplay(int index)
        {
            var grid = GridScreen;
            grid.ShowDetail(grid.GridView.ItemAt<object>(index), typeof(RowDetailScreenController));
        }

        /// <summary>
        /// The settings menu, at the button.
        /// </summary>
        public static void ShowSettingsMenu(UIKit.UIView button, ProgLib.Generic.PopupMenu settingsMenu)
        {
            settingsMenu.ShowAt(button);
        }

        /// <summary>
        /// The web page's export: the page goes by mail.
        /// </summary>
        public static void ShowWebExportMenu(BaseDataController dataController)
        {
            ((WebViewScreenController)dataController.ScreenController).Mail();
        }

        /// <summary>
        /// The web page's check-in: the page opens in the system's browser.
        /// </summary>
        public static void ShowCheckinMenu(BaseDataController dataController)
        {
            ((WebViewScreenController)dataController.ScreenController).OpenInSafari();
        }

        /// <summary>
        /// Whether the set is bought: never, as the store sells nothing. Nothing in the program
        /// sets Purchased; only a test's own call does, to begin behind the check.
        /// </summary>
        public static bool IsPurchased(BaseDataController dataController)
        {
            return Purchased;
        }

        public static bool Purchased { private get; set; }
    }
}
