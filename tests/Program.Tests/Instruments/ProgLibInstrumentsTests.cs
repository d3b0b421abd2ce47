/*
 * Tests FileManager and MessageHelper. FileManager writes text and bytes, appends log lines and
 * deletes entries, all under a home folder, so that test wraps its work in a
 * Database.WorkingFolder. MessageHelper's alerts are checked on a fresh key window that the
 * constructor builds, once for each test, since xUnit makes a new class instance per test. The
 * Alert helper runs a call and returns whatever alert the root then presents.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ProgLib;
using ProgLib.Instruments;
using UIKit;
using Xunit;
using FileInfo = EvviVio.Model.Gui.FileInfo;

namespace Program.Tests.Instruments
{
    /// <summary>
    /// FileManager takes the working directory as its home once, on first use.
    /// </summary>
    [Collection("CurrentDirectory")]
    public class FileManagerTests
    {
        [Fact]
        public void FileManagerWritesLogsToAndDeletesFilesUnderItsHomeFolder()
        {
            using (new Database.WorkingFolder())
            {
                string home = FileManager.HomeDirectory.FullName;
                // Builds the FileInfo that FileManager's methods take, with FullName under the
                // home folder; only folders set IsDirectory.
                FileInfo File(string name, bool isDirectory = false) => new FileInfo { Name = name, FullName = Path.Combine(home, name), IsDirectory = isDirectory };

                FileManager.WriteToTextFile(File("a.txt"), "text");
                FileManager.WriteToByteFile(File("b.bin"), new byte[] { 1, 2 });
                FileManager.WriteToTextFile(File("setup.txt"), "kept");
                Directory.CreateDirectory(Path.Combine(home, "folder", "inner"));
                Assert.Equal("text", System.IO.File.ReadAllText(Path.Combine(home, "a.txt")));
                Assert.Equal(new byte[] { 1, 2 }, System.IO.File.ReadAllBytes(Path.Combine(home, "b.bin")));

                FileManager.LogMessage("first");
                // Only the innermost exception's message is logged: the line ends with " inner",
                // not " outer".
                MessageHelper.LogException(new Exception("outer", new InvalidOperationException("inner")));
                Assert.Equal(Path.Combine(home, "Log", "Log.txt"), FileManager.LogFile.FullName);
                var lines = System.IO.File.ReadAllLines(FileManager.LogFile.FullName);
                Assert.EndsWith(" first", lines[0]);
                Assert.EndsWith(" inner", lines[1]);

                // A file or a whole folder goes; a reserved file stays.
                FileManager.DeleteFile(File("a.txt"));
                // The folder goes together with its inner folder, as the directory listing below
                // shows.
                FileManager.DeleteFile(File("folder", true));
                FileManager.DeleteFile(File("setup.txt"));
                // Sorted because Directory.GetFiles gives no set order. b.bin was never deleted
                // and setup.txt survives its DeleteFile.
                Assert.Equal(new[] { "b.bin", "setup.txt" }, Directory.GetFiles(home).Select(Path.GetFileName).OrderBy(x => x));
                // Only the Log folder holding Log.txt remains.
                Assert.Equal(new[] { "Log" }, Directory.GetDirectories(home).Select(Path.GetFileName));
            }
        }
    }

    /// <summary>
    /// Alerts go on the key window's root controller, with the application's theme.
    /// </summary>
    [Collection("CurrentDirectory")]
    public class MessageHelperTests
    {
        private readonly UIViewController root = new UIViewController();

        public MessageHelperTests()
        {
            new ProgLibApplication { Theme = new Theme() };
            new UIWindow(UIScreen.MainScreen.Bounds) { RootViewController = root }.MakeKeyAndVisible();
        }

        private UIAlertController Alert(Action show)
        {
            show();
            return Assert.IsType<UIAlertController>(root.PresentedViewController);
        }

        private static void AssertAlert(UIAlertController alert, string title, string message, params string[] buttons)
        {
            Assert.Equal(title, alert.Title);
            Assert.Equal(message, alert.Message);
            // Button titles are compared in order, so a swapped pair of actions fails.
            Assert.Equal(buttons, alert.Actions.Select(a => a.Title));
        }

        [Fact]
        public void MessageAndErrorAlertsCarryTheirTitleTextAndOkButton()
        {
            AssertAlert(Alert(() => MessageHelper.ShowMessage("text")), "Information", "text", "OK");
            AssertAlert(Alert(() => MessageHelper.ShowMessage("text", true)), "Error", "text", "OK");
            // A list of lines is joined with commas, without spaces.
            AssertAlert(Alert(() => MessageHelper.ShowMessage(new List<string> { "a", "b" })), "Information", "a,b", "OK");
            var alert = Alert(() => MessageHelper.ShowException(new Exception("outer", new InvalidOperationException("inner"))));
            // The alert shows the innermost exception's message.
            AssertAlert(alert, "Error", "inner", "OK");

            alert.Actions[0].Tap();
            Assert.Null(root.PresentedViewController);
        }

        [Fact]
        public void AConfirmationRunsItsActionOnOkAlone()
        {
            int runs = 0;
            Action confirm = () => MessageHelper.ConfirmMessage("Delete", "Delete the row?", "Yes", "No", () => runs++);

            var alert = Alert(confirm);
            // No, the cancel label, comes first although it is passed after Yes.
            AssertAlert(alert, "Delete", "Delete the row?", "No", "Yes");
            Assert.Equal(UIAlertActionStyle.Cancel, alert.Actions[0].Style);
            alert.Actions[0].Tap();
            Assert.Equal(0, runs);

            // A second alert is presented, so the cancelled one was dismissed; tapping its Yes
            // runs the action once and closes it.
            Alert(confirm).Actions[1].Tap();
            Assert.Equal(1, runs);
            Assert.Null(root.PresentedViewController);
        }

        [Fact]
        public void ExecuteSafeShowsAFailureInsteadOfThrowingIt()
        {
            // ExecuteSafe returns normally, and the failure's message appears in an Error alert.
            AssertAlert(Alert(() => GenericMethods.ExecuteSafe(() => throw new InvalidOperationException("failed"))), "Error", "failed", "OK");
        }
    }
}
