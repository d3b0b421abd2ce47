/*
 * Checks the shared screen building blocks one at a time: the hook order and busy indicator of an
 * orientation screen, popups, toolbar buttons, the SQL keyboard, the vertical menu, the colour
 * picker and the chart screen. Most screens are built directly and shown through
 * CoreScreenTests.ShowInWindow. Input is simulated by sending control events, touches and
 * bar-button taps. Several tests compare the key window before and after a popup to show that
 * closing it hands the window back.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using CoreGraphics;
using EvviVio.Enumeration;
using EvviVio.Messages;
using EvviVio.Model.Bridges;
using EvviVio.Model.Chart;
using EvviVio.Model.Database;
using EvviVio.Model.Gui;
using Foundation;
using ProgLib.ColorPicker;
using ProgLib.Controllers.Screen;
using ProgLib.Controllers.View;
using ProgLib.Controls;
using ProgLib;
using ProgLib.Generic;
using ProgLib.Instruments;
using Syncfusion.SfBusyIndicator.iOS;
using Syncfusion.SfChart.iOS;
using UIKit;
using Xunit;
using static Program.Tests.Screens.CoreScreenTests;

namespace Program.Tests.Screens
{
    /// <summary>
    /// The screens on the host's stand-in; they share the application's key window with the other
    /// tests of this collection.
    /// </summary>
    [Collection("CurrentDirectory")]
    public class ScreenTests
    {
        /// <summary>
        /// Records the name of each lifecycle hook in the order it is called.
        /// </summary>
        private class HookScreen : OrientationScreenController
        {
            public readonly List<string> Hooks = new List<string>();
            public override void BeforeViewDidLoad() => Hooks.Add("BeforeLoad");
            public override void AfterViewDidLoad() => Hooks.Add("AfterLoad");
            public override void AfterViewWillAppear() => Hooks.Add("WillAppear");
            public override void AfterViewDidLayoutSubviews() => Hooks.Add("Layout");
            public override void AfterViewDidAppear() => Hooks.Add("DidAppear");
        }

        /// <summary>
        /// The cast means any view passed here must be a UIControl.
        /// </summary>
        private static void Tap(UIView control)
            => ((UIControl)control).SendActionForControlEvents(UIControlEvent.TouchUpInside);

        /// <summary>
        /// Single fails when the screen has no button of the given type or more than one.
        /// </summary>
        private static ToolbarButton Button(UIViewController screen, ButtonType type)
            => screen.NavigationItem.RightBarButtonItems.OfType<ToolbarButton>().Single(b => b.ButtonType == type);

        [Fact]
        public void AScreenRunsItsHooksShowsItsBusyIndicatorAndAPopupThatATapOutsideCloses()
        {
            var screen = new HookScreen();
            var navigation = ShowInWindow(new UIViewController());
            var window = UIApplication.SharedApplication.KeyWindow;
            navigation.PushViewController(screen, false);
            // One push runs each hook once, loading before appearing and layout before DidAppear.
            Assert.Equal(new[] { "BeforeLoad", "AfterLoad", "WillAppear", "Layout", "DidAppear" }, screen.Hooks);

            var hud = screen.View.Subviews.OfType<SFBusyIndicator>().Single();
            screen.ProgressActivity.ShowProgressDialog();
            // Showing sets both Hidden and IsVisible; hiding below flips both back.
            Assert.True(!hud.Hidden && hud.IsVisible);
            screen.ProgressActivity.HideProgressDialog();
            Assert.True(hud.Hidden && !hud.IsVisible);

            var content = new UIViewController();
            screen.ShowPopupScreenController(content, new CGSize(200, 100), PopupArrowType.Top, null, new CGPoint(300, 100), false, true);
            var popup = screen.PopupScreenController;
            Assert.Same(popup.PopWindow, UIApplication.SharedApplication.KeyWindow);
            Assert.Contains(content.View, popup.View.Subviews);
            // The 200-wide popup is centred on the point's x and its top sits at the point's y:
            // 300 − 200 / 2 = 200 and y = 100.
            Assert.Equal(new CGRect(200, 100, 200, 100), popup.View.Frame);

            var overlay = popup.PopWindow.Subviews.OfType<TouchView>().Single();
            // The touch at (5, 5) falls outside the popup's frame, so it closes the popup and the
            // key window returns.
            overlay.TouchesEnded(new NSSet(new UITouch(overlay, new CGPoint(5, 5))), new UIEvent());
            Assert.True(popup.PopWindow.Hidden);
            Assert.Same(window, UIApplication.SharedApplication.KeyWindow);
        }

        [Fact]
        public void AToolbarShowsAButtonPerTypeAndATapRunsItsHandler()
        {
            var screen = new UIViewController();
            var handlers = new RecordingToolbarDelegate();
            new Toolbar().ShowToolBar(handlers, screen, new[] { ButtonType.Refresh, ButtonType.Save, ButtonType.HomeButton });

            // The right items are listed in reverse, and since UIKit places the first right item
            // outermost, the buttons read on screen in the order they were given.
            Assert.Equal(new[] { ButtonType.HomeButton, ButtonType.Save, ButtonType.Refresh },
                screen.NavigationItem.RightBarButtonItems.OfType<ToolbarButton>().Select(b => b.ButtonType));
            var save = Button(screen, ButtonType.Save);
            Tap(save.CustomView);
            Tap(Button(screen, ButtonType.Refresh).CustomView);
            // The delegate receives the very button object that was tapped.
            Assert.Equal(new[] { ("save", save), ("refresh", Button(screen, ButtonType.Refresh)) }, handlers.Taps);
        }

        [Fact]
        public void TheSqlKeyboardInsertsTheTappedKeywordIntoItsTextViewOrField()
        {
            // A new keyboard is built for the target each time; tapping a key cell's content view
            // inserts that key's word.
            SqlKeyBoardScreenController TapKey(UIView target, int key)
            {
                var screen = new SqlKeyBoardScreenController(target);
                var keyboard = screen.View.Subviews.OfType<SqlKeyboardViewCell.KeyboardView>().Single();
                Tap(keyboard.CellForItem(NSIndexPath.FromItemSection(key, 0)).ContentView);
                return screen;
            }

            var textView = new UITextView { Frame = new CGRect(0, 60, 300, 40), Text = "a=1 ()" };
            textView.SelectedRange = new NSRange(3, 0);
            // With the cursor at 3, just after "a=1", key 0 inserts " AND", giving "a=1 AND ()".
            TapKey(textView, 0);
            Assert.Equal("a=1 AND ()", textView.Text);
            textView.SelectedRange = new NSRange(9, 0);
            // At 9, between the brackets, key 1 inserts "OR" without spaces and leaves the cursor
            // after it: 9 + 2 = 11.
            var keys = TapKey(textView, 1);
            Assert.Equal(("a=1 AND (OR)", 11), (textView.Text, (int)textView.SelectedRange.Location));

            // The device is turned and turned back: the screen follows it each time.
            var turns = new List<UIDeviceOrientation>();
            // The screen's Orientation is read in each DidRotate event, so the list shows what the
            // screen followed.
            keys.DidRotate += (sender, e) => turns.Add(keys.Orientation);
            foreach (var held in new[] { UIDeviceOrientation.LandscapeLeft, UIDeviceOrientation.Portrait })
            {
                UIDevice.CurrentDevice.Orientation = held;
                keys.OrientationChanged();
            }
            Assert.Equal(new[] { UIDeviceOrientation.LandscapeLeft, UIDeviceOrientation.Portrait }, turns);

            var textField = new UITextField(new CGRect(0, 60, 300, 40)) { Text = "a=1" };
            // A text field has no selection here, so the word is appended at the end with spaces
            // around it.
            TapKey(textField, 2);
            Assert.Equal("a=1 BETWEEN ", textField.Text);
        }

        [Fact]
        public void TheVerticalMenuSizesItselfFromItsItemsAndRunsTheChosenItemsActionOnceDismissed()
        {
            var chosen = new List<(PopupItem, bool)>();
            var presenter = new UIViewController();
            Action<PopupItem> choose = item => chosen.Add((item, presenter.PresentedViewController == null));
            var items = new List<PopupItem>
            {
                new PopupItem { Menu = "add", CallBack = choose },
                new PopupItem { MenuType = MenuType.Separator },
                new PopupItem { Menu = "hidden", Visible = false },
                new PopupItem { Menu = "a menu text, thirty characters", CallBack = choose }
            };

            // The stand-in measures a character as half the 17-point font: 30 of them and 20 more.
            Assert.Equal(new CGSize(275, 120), new VerticalMenuScreenController(items).MenuSize);
            // A second argument of 400 changes the width the menu works out to 300; the height
            // stays 120.
            Assert.Equal(new CGSize(300, 120), new VerticalMenuScreenController(items, 400).MenuSize);

            var menu = new VerticalMenuScreenController(items) { ModalPresentationStyle = UIModalPresentationStyle.Popover };
            presenter.PresentViewController(menu, false, null);
            var collection = menu.View.Subviews.OfType<UICollectionView>().Single();
            ((UICollectionViewSource)collection.Delegate).ItemSelected(collection, NSIndexPath.FromItemSection(2, 0));
            Assert.Equal(new[] { (items[3], true) }, chosen);
        }

        [Fact]
        public void TheColourPickerKeepsItsFieldsInStepAndReportsSaveAndCancel()
        {
            var reported = new List<string>();
            var picker = new ColorPickerViewController(new UIColor(1, 0, 0, 1), "Colour",
                p => reported.Add("saved " + p.SelectedColor.CGColor.Components[1]), p => reported.Add("cancelled"));
            var fields = picker.View.Subviews.OfType<UITextField>().ToList();
            string[] Texts() => fields.Select(f => f.Text).ToArray();
            // The picker reacts at the end of editing, so the field is focused, set and resigned.
            void Type(int field, string text)
            {
                fields[field].BecomeFirstResponder();
                fields[field].Text = text;
                fields[field].ResignFirstResponder();
            }

            // The fields are hue, saturation, brightness, red, green, blue and hex; pure red
            // starts at hue 0.
            Assert.Equal(new[] { "0", "100", "100", "255", "0", "0", "FF0000" }, Texts());
            Type(0, "120");
            // Hue 120 at full saturation and brightness gives pure green, 00FF00.
            Assert.Equal(new[] { "120", "100", "100", "0", "255", "0", "00FF00" }, Texts());
            // The hex field takes a leading # and lower-case digits.
            Type(6, "#0000ff");
            Assert.Equal(new[] { "240", "100", "100", "0", "0", "255", "0000FF" }, Texts());
            Type(3, "255");
            // Adding red 255 to pure blue gives magenta, hue 300.
            Assert.Equal(new[] { "300", "100", "100", "255", "0", "255", "FF00FF" }, Texts());
            Type(2, "50");
            // Half brightness gives 255 × 0.5 = 127.5, shown as 128, hex 80.
            Assert.Equal(new[] { "300", "100", "50", "128", "0", "128", "800080" }, Texts());
            Type(1, "1000");
            // A saturation of 1000 leaves 100 showing.
            Assert.Equal("100", fields[1].Text);

            picker.NavigationItem.RightBarButtonItems[0].Tap();
            picker.NavigationItem.LeftBarButtonItem.Tap();
            // Save reports the green component of the magenta colour, 0, then Cancel reports once.
            Assert.Equal(new[] { "saved 0", "cancelled" }, reported);
        }

        [Fact]
        public void TheChartScreenBuildsItsSeriesSavesAPdfAndGoesHome()
        {
            // The comma-separated Type yields one series per chart type, in the listed order.
            var chart = new Chart { Name = "sales", Description = "Sales", Type = "Column, Pie, Radar", XAxis = "Month", Series2 = "Total" };
            var data = new List<ChartData> { new ChartData("Jan", null, 5, null) };
            var screen = new PlotChartScreenController(chart, data, new List<Column> { new Column { Name = "Total", Header = "Total sales" } });
            var navigation = ShowInWindow(new UIViewController());
            navigation.PushViewController(screen, false);

            var sfChart = Descendants(screen.View).OfType<SFChart>().Single();
            Assert.Equal(new[] { typeof(SFColumnSeries), typeof(SFPieSeries), typeof(SFRadarSeries) }, sfChart.Series.Select(s => s.GetType()));
            // Every series binds the same data, uses the chart's XAxis as X path, and takes as
            // label the header of the column named by Series2.
            Assert.All(sfChart.Series, s => Assert.Equal((data, "Month", "Series2", "Total sales"), (s.ItemsSource, s.XBindingPath, s.YBindingPath, s.Label)));

            var posted = new List<object>();
            // The Home button posts ExecuteTest with a null payload.
            MessageToPost.Register(ProgMessages.ExecuteTest, posted.Add);
            Tap(Button(screen, ButtonType.HomeButton).CustomView);
            Assert.Equal(new object[] { null }, posted);

            // Save names the file in the file browser, over the screen, in FileManager's home folder.
            using (new Database.WorkingFolder())
            {
                // The home folder is created inside a fresh working folder, and the PDF is
                // expected there under the chart's name.
                var pdf = Path.Combine(Directory.CreateDirectory(FileManager.HomeDirectory.FullName).FullName, "sales.pdf");
                // The application object gets the key window before Save opens the file browser.
                new ProgLibApplication { Window = UIApplication.SharedApplication.KeyWindow };
                Tap(Button(screen, ButtonType.SaveButton).CustomView);
                var browser = screen.PopupScreenController.ChildViewControllers.Single().View;
                // The browser's name field starts with the chart's name.
                Assert.Equal("sales", browser.Subviews.OfType<UITextField>().Single().Text);
                Tap(browser.Subviews.OfType<UIButton>().Single());
                // A PDF file begins with the "%PDF-" header, which shows that the content was
                // written.
                Assert.StartsWith("%PDF-", File.ReadAllText(pdf));
                // Once saved, the chart screen is no longer on top.
                Assert.NotSame(screen, navigation.TopViewController);
            }
        }
    }
}
