/*
 * Shared helpers and core tests for the grid, detail, query studio and file browser screens.
 * ShowInWindow gives each test a new key window and application delegate. Every helper finds its
 * screens through that window and its navigation controller. Grid builds a grid over a
 * TableDataController whose rows are tables named t1 to tN. Press and Tap send TouchUpInside to a
 * toolbar's button, and Choose, Alert and Presented each read what a screen presents and then
 * close it, so the next step starts clean. The xUnit collection keeps these tests from running in
 * parallel with the others in it, since they share the key window and the working folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using EvviVio.Enumeration;
using EvviVio.Model.Bridges;
using EvviVio.Model.Screens;
using Foundation;
using ProgLib;
using ProgLib.Controllers.Adapter;
using ProgLib.Controllers.Data;
using ProgLib.Controllers.Screen;
using ProgLib.Controllers.View;
using ProgLib.Controls;
using ProgLib.Controls.HorizontalPicker;
using Syncfusion.SfBusyIndicator.iOS;
using UIKit;
using Xunit;

namespace Program.Tests.Screens
{
    /// <summary>
    /// The grid, detail and tab screens on the host's stand-in, in the application's key window,
    /// which they share with the other tests of this collection.
    /// </summary>
    [Collection("CurrentDirectory")]
    public partial class CoreScreenTests
    {
        /// <summary>
        /// Each call makes a new window key and replaces the application delegate with one that
        /// holds this window and a theme. The navigation is returned so callers can push onto it.
        /// </summary>
        internal static UINavigationController ShowInWindow(UIViewController root)
        {
            var navigation = new UINavigationController(root);
            var window = new UIWindow(UIScreen.MainScreen.Bounds) { RootViewController = navigation };
            window.MakeKeyAndVisible();
            UIApplication.SharedApplication.Delegate = new ProgLibApplication { Window = window, Theme = new ProgLib.Instruments.Theme() };
            return navigation;
        }

        /// <summary>
        /// Enumerable.Range(1, rows) names the rows t1 to tN, and rows 0 gives an empty list. Rows
        /// is placed before the given buttons, so every such grid has a row layout menu.
        /// </summary>
        internal static MainGridScreenController Grid(int rows, params ButtonType[] buttons)
        {
            var grid = new MainGridScreenController
            {
                Screen = new ScreenData { ButtonsType = buttons.Prepend(ButtonType.Rows).ToArray() },
                DataController = new TableDataController { Rows = Enumerable.Range(1, rows).Select(i => (object)new Table { Name = "t" + i }).ToList() }
            };
            ShowInWindow(new UIViewController()).PushViewController(grid, false);
            return grid;
        }

        /// <summary>
        /// Counts the data source's items at section 0 and reads the first label of each cell.
        /// CellForItem gives null for a cell that is not laid out, so this reads only rows that are
        /// on screen.
        /// </summary>
        internal static string[] Shown(GridScreenController grid) => Enumerable.Range(0, (int)((UICollectionViewSource)grid.GridView.DataSource).GetItemsCount(grid.GridView, 0))
            .Select(i => grid.GridView.CellForItem(NSIndexPath.FromItemSection(i, 0)).ContentView.Subviews.OfType<UILabel>().First().Text).ToArray();

        /// <summary>
        /// Sending TouchUpInside runs the button's handlers at once, on this thread.
        /// </summary>
        internal static void Tap(ToolbarButton button) => button.Button.SendActionForControlEvents(UIControlEvent.TouchUpInside);

        /// <summary>A tap on the screen's toolbar button of the type.</summary>
        internal static void Press(BaseScreenController screen, ButtonType type) => Tap(screen.Toolbar.Buttons.Single(b => b.ButtonType == type));

        /// <summary>
        /// The menu must be the controller that the presenter currently presents, and its single
        /// collection view takes the choice at section 0.
        /// </summary>
        internal static void Choose(UIViewController presenter, int item)
        {
            var menu = presenter.PresentedViewController;
            var collection = menu.View.Subviews.OfType<UICollectionView>().Single();
            ((UICollectionViewSource)collection.Delegate).ItemSelected(collection, NSIndexPath.FromItemSection(item, 0));
        }

        [Fact]
        public void TheGridPagesSearchesSwitchesItsRowLayoutAndOpensARowsDetail()
        {
            var grid = Grid(30);
            var header = grid.GridView.HeaderView.Subviews.OfType<UILabel>().Single();
            // The header has one Name column, 20 points wide.
            Assert.Equal(("Name", 20.0), (header.Text, (double)header.Frame.Width));
            Assert.Equal(Enumerable.Range(1, 10).Select(i => "t" + i), Shown(grid));
            // Thirty rows at ten a page make three pages.
            Assert.Equal("1 2 3", grid.LabelPager.Text);

            ((UITapGestureRecognizer)grid.LabelPager.GestureRecognizers.Single()).Tap();
            var picker = (HorizontalPickerView)grid.LabelPager.InputView;
            Assert.True(picker.IsFirstResponder);
            // The picker shows the page it rests on and the next; a swipe to the next shows that page.
            var pages = (UIScrollView)picker.Subviews.Single();
            Assert.Equal(new[] { "1", "2" }, pages.Subviews.Select(l => ((UILabel)l).Text));
            // Each page label is 200 points wide, so offset 200 rests on the second page, which
            // shows t11 to t20.
            pages.ContentOffset = new CoreGraphics.CGPoint(200, 0);
            pages.Delegate.DecelerationEnded(pages);
            Assert.Equal(Enumerable.Range(11, 10).Select(i => "t" + i), Shown(grid));
            picker.SelectItemAtIndex(2, false);
            Assert.Equal(Enumerable.Range(21, 10).Select(i => "t" + i), Shown(grid));
            // Returning to the first page lets the search start from page 1.
            picker.SelectItemAtIndex(0, false);

            grid.SearchBar.BecomeFirstResponder();
            grid.SearchBar.Delegate.TextChanged(grid.SearchBar, "T2");
            // "T2" matches t2 and t20 to t29 regardless of case, which is eleven rows, so the
            // first page shows the first ten of them.
            Assert.Equal(new[] { "t2", "t20", "t21", "t22", "t23", "t24", "t25", "t26", "t27", "t28" }, Shown(grid));
            grid.SearchBar.Delegate.CancelButtonClicked(grid.SearchBar);
            Assert.Equal(Enumerable.Range(1, 10).Select(i => "t" + i), Shown(grid));

            Press(grid, ButtonType.Rows);
            // Layout 4 uses the Metro adapter at six rows a page, so thirty rows make five pages.
            Choose(grid, 4);
            Assert.IsType<MetroAdapter>(grid.GridView.RowViewAdapter);
            Assert.Equal(Enumerable.Range(1, 6).Select(i => "t" + i), Shown(grid));
            Assert.Equal("1 2 3 4 5", grid.LabelPager.Text);

            TapRow(grid, 2);
            var detail = Assert.IsType<RowDetailScreenController>(grid.PresentedViewController);
            // A tapped row opens its detail as a popover, and row 2 holds t3.
            Assert.Equal((UIModalPresentationStyle.Popover, "t3"), (detail.ModalPresentationStyle, ((Table)detail.Data).Name));
            // Fewer pages narrow the picker to them, and the last page picked becomes the last there is.
            grid.DismissViewController(false, null);
            // Index 4 is the fifth page at six a page. Back at ten a page, only three pages
            // remain, so the grid shows the last one (t21 to t30) and the picker is 3 × 200 = 600
            // points wide.
            picker.SelectItemAtIndex(4, false);
            Press(grid, ButtonType.Rows);
            Choose(grid, 0);
            Assert.Equal(("1 2 3", 600), (grid.LabelPager.Text, (double)pages.ContentSize.Width));
            Assert.Equal(Enumerable.Range(21, 10).Select(i => "t" + i), Shown(grid));

            // A closed grid no longer hears of the device's turns, so it can go.
            static WeakReference Closed() { var closing = Grid(30); closing.NavigationController.PopViewController(false); return new(closing); }
            var closed = Closed();
            // The second collection frees what the finalizers released.
            GC.Collect(); GC.WaitForPendingFinalizers(); GC.Collect();
            Assert.False(closed.IsAlive);
        }

        /// <summary>The alert the key window's root shows, closed by its first action.</summary>
        internal static string Alert(int action = 0)
        {
            var root = UIApplication.SharedApplication.KeyWindow.RootViewController;
            var alert = (UIAlertController)root.PresentedViewController;
            // Tapping an action does not dismiss the alert here, so the root dismisses it before
            // the message is returned. A cast error means no alert was shown.
            alert.Actions[action].Tap();
            root.DismissViewController(false, null);
            return alert.Message;
        }

        internal static UIViewController Presented(UIViewController screen)
        {
            var presented = screen.PresentedViewController;
            // Dismissing here lets the next press present afresh.
            screen.DismissViewController(false, null);
            return presented;
        }

        [Fact]
        public void EachToolbarButtonReachesItsDataControllersHandlerAndHomeClosesTheGrid()
        {
            var grid = Grid(3, ButtonType.Add, ButtonType.Edit, ButtonType.Delete, ButtonType.Refresh, ButtonType.Search,
                ButtonType.Query, ButtonType.Send, ButtonType.Preview, ButtonType.HomeButton);
            var navigation = grid.NavigationController;

            Press(grid, ButtonType.Add);
            // By default the set is neither addable nor editable, so Add and Edit each show an
            // alert in place of a screen.
            Assert.Equal("Rows cannot be added to this set,This set does not take new rows.", Alert());
            Press(grid, ButtonType.Edit);
            Assert.Equal("This set cannot be edited,You cannot save changes that you make to this set.", Alert());
            // The store is open to an editable set alone (its menu is the store's stand-in).
            grid.DataController.store(null);
            Assert.Equal("This set cannot be edited,You cannot save changes that you make to this set.", Alert());
            grid.Screen.Addable = grid.Screen.Editable = true;
            Press(grid, ButtonType.Add);
            // Add on an addable set presents a detail over a new, unnamed Table.
            Assert.Null(((Table)((DetailScreenController)Presented(grid)).Data).Name);
            Press(grid, ButtonType.Edit);
            // The set is editable now, but none of its form fields can be edited.
            Assert.Equal("This set cannot be edited,None of this set's form fields can be edited.", Alert());
            grid.DataController.store(null);
            // Once the set is editable, the store shows the Purchases alert.
            Assert.Equal("Purchases", Alert());
            Press(grid, ButtonType.Search);
            Assert.Equal("Searching this set is not supported,Searching with local options is unavailable for now.", Alert());
            // Search works only on a local data source, where it focuses the search bar.
            grid.Screen.LocalDataSource = true;
            Press(grid, ButtonType.Search);
            Assert.True(grid.SearchBar.IsFirstResponder);

            Assert.IsType<QueryScreenController>(((UINavigationController)Opened(grid, ButtonType.Query)).TopViewController);
            Press(grid, ButtonType.Send);
            // Send pushes a select screen onto the grid's navigation, and popping it hands that
            // screen back.
            Assert.IsType<SelectScreenController>(navigation.PopViewController(false));

            var second = NSIndexPath.FromItemSection(1, 0);
            grid.GridView.SelectItem(second, false, UICollectionViewScrollPosition.None);
            Assert.Equal("t2", ((Table)((DetailScreenController)Opened(grid, ButtonType.Preview)).Data).Name);
            // The row is selected again so that Delete acts on t2.
            grid.GridView.SelectItem(second, false, UICollectionViewScrollPosition.None);
            Press(grid, ButtonType.Delete);
            // Action 1 confirms the delete, which leaves t1 and t3.
            Alert(1);
            Assert.Equal(new[] { "t1", "t3" }, Shown(grid));
            grid.DataController.Rows.Add(new Table { Name = "t4" });
            // Refresh reloads from the data controller's Rows, so t4, added outside the grid,
            // shows.
            Press(grid, ButtonType.Refresh);
            Assert.Equal(new[] { "t1", "t3", "t4" }, Shown(grid));

            Press(grid, ButtonType.HomeButton);
            // Home pops everything above the root.
            Assert.Single(navigation.ViewControllers);
        }

        [Fact]
        public void AButtonShowsTheChildScreenTheDefinitionNamesForItOrElseGoesBack()
        {
            var grid = Grid(3, ButtonType.Select);
            // The definition maps the Select button to the Query.Open screen.
            grid.Screen.ChildScreens = new List<KeyValuePair<ButtonType, string>> { new(ButtonType.Select, "Query.Open") };
            var navigation = grid.NavigationController;
            grid.GridView.SelectItem(NSIndexPath.FromItemSection(1, 0), false, UICollectionViewScrollPosition.None);
            Press(grid, ButtonType.Select);
            var studio = Assert.IsType<QueryStudioScreenController>(navigation.TopViewController);
            // The studio gets the selected row as its parent data and shares the grid's data
            // controller.
            Assert.Equal("t2", ((Table)studio.Parent.Data).Name);
            Assert.Same(grid.DataController, studio.Parent.DataController);

            grid = Grid(3, ButtonType.Select);
            navigation = grid.NavigationController;
            Press(grid, ButtonType.Select);
            // With no child screen named, Select pops the grid, leaving only the root.
            Assert.Single(navigation.ViewControllers);
        }

        /// <summary>
        /// Each property matches one form field kind in the detail test: text, memo, check box,
        /// combo and colour.
        /// </summary>
        public class Person : EvviVio.Interfaces.IModel
        {
            public string Name { get; set; }
            public string Notes { get; set; }
            public bool Active { get; set; }
            public string Kind { get; set; }
            public string BackColor { get; set; }
        }

        [Fact]
        public void TheDetailListsTheRowsFieldsByKindMovesBetweenThemAndSavesToTheGridOrCancels()
        {
            // Header and model field share the name, and every field is editable.
            EvviVio.Model.Gui.EntryField Field(string name, EntryFieldType kind) => new() { Header = name, ModelField = name, EntryFieldType = kind, Editable = true };
            var grid = Grid(0);
            grid.DataController.Rows.Add(new Person { Name = "ann", Notes = "n" });
            grid.DataController.Rows.Add(new Person { Name = "bob" });
            // LoadData makes the rows added after construction show.
            grid.LoadData();
            grid.Screen.FormDefinition = new() { Field("Name", EntryFieldType.Text), Field("Notes", EntryFieldType.Memo), Field("Active", EntryFieldType.CheckBox),
                Field("Kind", EntryFieldType.Combo), Field("BackColor", EntryFieldType.ColorPicker) };
            grid.Screen.FormDefinition[3].SelectList = new() { "a", "b" };
            DetailScreenController Open(int row)
            {
                TapRow(grid, row);
                return (DetailScreenController)grid.PresentedViewController;
            }

            var detail = Open(0);
            var cells = detail.TableView.VisibleCells;
            Assert.Equal(new[] { "Name", "Notes", "Active", "Kind", "BackColor" }, cells.Select(c => c.TextLabel.Text));
            // An unset check box reads "0", and the null combo and colour fields read empty.
            Assert.Equal(new[] { "ann", "n", "0", "", "" }, cells.Select(c => ((UILabel)c.ContentView.Subviews[0]).Text));
            var name = Assert.IsType<TextField>(cells[0].ContentView.Subviews[1]);
            var notes = Assert.IsType<UITextView>(cells[1].ContentView.Subviews[1]);
            // Only the text and memo cells carry an editor. The others have just their label and
            // change through a row tap.
            Assert.All(cells.Skip(2), c => Assert.Single(c.ContentView.Subviews));
            void Drag(int from, int to) => detail.TableView.DataSource.MoveRow(detail.TableView, NSIndexPath.FromRowSection(from, 0), NSIndexPath.FromRowSection(to, 0));
            // Moving Notes from 1 to 3 shifts Active and Kind up one and renumbers every TopPos in
            // the new order. Moving it back restores the numbers.
            Drag(1, 3);
            Assert.Equal(new[] { "Name0", "Active1", "Kind2", "Notes3", "BackColor4" }, detail.EntryFields.Select(f => f.ModelField + f.TopPos));
            Drag(3, 1);
            Assert.Equal(new[] { "Name0", "Notes1", "Active2", "Kind3", "BackColor4" }, detail.EntryFields.Select(f => f.ModelField + f.TopPos));

            name.BecomeFirstResponder();
            var bar = (UIToolbar)name.InputAccessoryView;
            // The editor's accessory toolbar: item 2 moves to the next field, item 0 back to the
            // previous one, and item 4 ends editing.
            void Move(int item) => ((ToolbarButton)bar.Items[item]).Button.SendActionForControlEvents(UIControlEvent.TouchUpInside);
            Move(2);
            Assert.True(notes.IsFirstResponder);
            Move(0);
            Assert.True(name.IsFirstResponder);
            Move(4);
            Assert.False(name.IsFirstResponder);

            name.Text = "amy";
            // EditingChanged lets the detail pick up text set in code.
            name.SendActionForControlEvents(UIControlEvent.EditingChanged);
            notes.InsertText(" more");
            void Row(int row) => detail.TableView.Delegate.RowSelected(detail.TableView, NSIndexPath.FromRowSection(row, 0));
            // Tapping the check box row flips it to "1".
            Row(2);
            Row(3);
            // The combo opens a menu of its SelectList, and item 1 is "b".
            Choose(detail, 1);
            Row(4);
            // The colour row's first menu item opens an alert that takes a hex value, and its
            // first action applies it with a leading "#".
            Choose(detail, 0);
            var colour = (UIAlertController)detail.PresentedViewController;
            colour.View.Subviews.OfType<UITextView>().Single().InsertText("FF0000");
            colour.Actions[0].Tap();
            Assert.Equal(new[] { "1", "b", "#FF0000" }, cells.Skip(2).Select(c => ((UILabel)c.ContentView.Subviews[0]).Text));

            Press(detail, ButtonType.Save);
            Assert.Null(grid.PresentedViewController);
            // Saving writes back into the same Person object the grid holds.
            var saved = (Person)grid.DataController.Rows[0];
            Assert.Equal(("amy", "n more", true, "b", "#FF0000"), (saved.Name, saved.Notes, saved.Active, saved.Kind, saved.BackColor));
            Assert.Equal(new[] { "amy", "bob" }, Shown(grid));

            detail = Open(1);
            name = (TextField)detail.TableView.VisibleCells[0].ContentView.Subviews[1];
            name.Text = "zed";
            name.SendActionForControlEvents(UIControlEvent.EditingChanged);
            // Cancel closes the detail and drops the edit, so the row keeps "bob".
            Press(detail, ButtonType.Cancel);
            Assert.Null(grid.PresentedViewController);
            Assert.Equal("bob", ((Person)grid.DataController.Rows[1]).Name);
        }

        /// <summary>Runs the main thread's queue until the condition holds.</summary>
        internal static void RunUntil(Func<bool> done)
        {
            // The loop gives up after 30 seconds without failing, so the caller's next assert
            // reports the timeout. Each pass runs the main loop for 0.02 s so that queued work can
            // complete.
            var end = DateTime.UtcNow.AddSeconds(30);
            while (!done() && DateTime.UtcNow < end)
                NSRunLoop.Main.RunUntil(NSDate.FromTimeIntervalSinceNow(0.02));
        }

        [Fact]
        public void TheQueryStudiosTabsKeepTheirQueriesAndRunThemOnTheBridgeWhileTheirBusyIndicatorShows()
        {
            // Disposing the bridge at the end of the block ends its database.
            using (new TestBridge(("test.db", "CREATE TABLE people (id INTEGER, name TEXT); INSERT INTO people VALUES (1, 'ann'), (2, 'bob');")))
            {
                var studio = new QueryStudioScreenController();
                studio.Session["DatabaseName"] = "test.db";
                var navigation = ShowInWindow(new UIViewController());
                navigation.PushViewController(studio, false);
                Assert.Equal(2, studio.TabPages.Count);
                // The studio opens with two tabs, the first one active.
                Assert.Same(studio.TabPages[0], studio.ActiveTab);

                var tabs = studio.View.Subviews.OfType<UICollectionView>().Single();
                // The studio's only button adds a tab.
                studio.View.Subviews.OfType<UIButton>().Single().SendActionForControlEvents(UIControlEvent.TouchUpInside);
                Assert.Equal(3, studio.TabPages.Count);
                var third = studio.TabPages[2];
                third.TabButton.TextField.Text = "Mine";
                third.TabButton.TextField.SendActionForControlEvents(UIControlEvent.EditingDidEnd);
                // Ending the name edit renames the tab, and the title joins the screen's name with
                // it.
                Assert.Equal("QueryScreenController - Mine", studio.Title);
                ((TabPageCollectionViewCell)tabs.CellForItem(NSIndexPath.FromItemSection(2, 0))).ContentView.Subviews.OfType<UIButton>().Single()
                    .SendActionForControlEvents(UIControlEvent.TouchUpInside);
                Assert.Equal(2, studio.TabPages.Count);

                // Selects the tab in the collection, tells its delegate, and returns the active
                // tab's query screen.
                QueryScreenController Select(int tab)
                {
                    tabs.SelectItem(NSIndexPath.FromItemSection(tab, 0), false, UICollectionViewScrollPosition.None);
                    ((UICollectionViewDelegateFlowLayout)tabs.Delegate).ItemSelected(tabs, NSIndexPath.FromItemSection(tab, 0));
                    return (QueryScreenController)studio.ActiveTab.ScreenController;
                }
                var first = Select(0);
                var second = Select(1);
                first.QueryText = "SELECT name FROM people ORDER BY id";
                second.QueryText = "SELECT COUNT(*) FROM people";
                // The query text lands asynchronously, so the test waits for it before checking
                // that the first tab kept its own text.
                RunUntil(() => second.QueryText != "");
                Assert.Equal("SELECT name FROM people ORDER BY id", first.QueryText);

                string Run(QueryScreenController tab)
                {
                    // Flattens the tab's views two levels deep. In that list the last text view
                    // holds the result and the first button runs the query.
                    var views = tab.View.Subviews.SelectMany(v => v.Subviews.Prepend(v)).ToList();
                    var result = views.OfType<UITextView>().Last();
                    var hud = views.OfType<SFBusyIndicator>().Single();
                    views.OfType<UIButton>().First().SendActionForControlEvents(UIControlEvent.TouchUpInside);
                    // The busy indicator shows as soon as the run starts, and the wait ends once a
                    // result is in and the indicator is hidden.
                    Assert.True(hud.IsVisible);
                    RunUntil(() => result.Text != "" && !hud.IsVisible);
                    Assert.False(hud.IsVisible);
                    return result.Text;
                }
                Assert.Equal("2", Run(second));
                Assert.Equal("Success", Run(first));
                // The last button opens the rows in a tabular screen, in the query's order by id.
                first.View.Subviews.SelectMany(v => v.Subviews).OfType<UIButton>().Last().SendActionForControlEvents(UIControlEvent.TouchUpInside);
                var table = Assert.IsType<TabularDataScreenController>(navigation.TopViewController);
                Assert.Equal(new[] { "ann", "bob" }, Shown(table));

                second.QueryText = "UPDATE people SET name = 'cy' WHERE id = 2";
                // Turning the switch on before the UPDATE runs it, and the result reads "RESULT:
                // SUCCESS".
                second.View.Subviews.SelectMany(v => v.Subviews).OfType<UISwitch>().Single().On = true;
                RunUntil(() => second.QueryText.StartsWith("UPDATE"));
                Assert.Equal("RESULT: SUCCESS", Run(second));
                // Back to the query: its run button shows again.
                var buttons = second.View.Subviews.SelectMany(v => v.Subviews).OfType<UIButton>().ToList();
                // Button 1 goes back to the query, and button 0 is the run button.
                buttons[1].SendActionForControlEvents(UIControlEvent.TouchUpInside);
                Assert.False(buttons[0].Hidden);
                second.QueryText = "SELECT * FROM nowhere";
                RunUntil(() => second.QueryText.StartsWith("SELECT"));
                second.View.Subviews.SelectMany(v => v.Subviews).OfType<UIButton>().First().SendActionForControlEvents(UIControlEvent.TouchUpInside);
                RunUntil(() => navigation.PresentedViewController != null);
                // A failing query shows the database's error in an alert.
                Assert.Contains("no such table: nowhere", Alert());
            }
        }

        [Fact]
        public void AQueryTabSavesItsTextInAFileNamedInTheFileBrowserAndOpensItAgain()
        {
            // The working folder scopes the home directory's files to this test.
            using (new Database.WorkingFolder())
            {
                // Saving as "mine" writes mine.html in the home directory.
                var saved = Path.Combine(Directory.CreateDirectory(ProgLib.Instruments.FileManager.HomeDirectory.FullName).FullName, "mine.html");
                var studio = new QueryStudioScreenController();
                ShowInWindow(new UIViewController()).PushViewController(studio, false);
                var tab = (QueryScreenController)studio.ActiveTab.ScreenController;
                tab.QueryText = "SELECT 1";
                RunUntil(() => tab.QueryText != "");

                // Each browse opens the file browser in the tab's popup, checks the proposed name
                // and confirms "mine". Confirming hides the popup window.
                FileBrowserScreenController Browse(Action touched, string shown)
                {
                    touched();
                    var browser = (FileBrowserScreenController)tab.PopupScreenController.ChildViewControllers.Single();
                    var fileName = browser.View.Subviews.OfType<UITextField>().Single();
                    Assert.Equal(shown, fileName.Text);
                    fileName.Text = "mine";
                    browser.View.Subviews.OfType<UIButton>().Single().SendActionForControlEvents(UIControlEvent.TouchUpInside);
                    Assert.True(tab.PopupScreenController.PopWindow.Hidden);
                    return browser;
                }
                Browse(tab.DataController.SaveTouched, "Query");
                Assert.Equal("SELECT 1", File.ReadAllText(saved));

                // Emptying the text means only reopening the file can bring "SELECT 1" back.
                tab.QueryText = "";
                RunUntil(() => tab.QueryText == "");
                // Open proposes no name and lists the saved file as "mine".
                var opened = Browse(tab.DataController.OpenTouched, "");
                Assert.Contains(opened.GridView.ViewData.Cast<IDictionary<string, object>>(), row => (string)row["File"] == "mine");
                // Listed afresh while searching for a name no file has, the browser shows no file.
                opened.DataController.SearchActive = true;
                opened.DataController.SearchText = "none";
                ((FileBrowserDataController)opened.DataController).DoGetFreshFiles();
                Assert.Empty(opened.GridView.ViewData);
                RunUntil(() => tab.QueryText != "");
                Assert.Equal("SELECT 1", tab.QueryText);
            }
        }

        /// <summary>
        /// Presses the type's button on the screen, then returns what it presented and dismisses
        /// it.
        /// </summary>
        internal static UIViewController Opened(UIViewController screen, ButtonType type)
        {
            Press((BaseScreenController)screen, type);
            return Presented(screen);
        }
    }
}
