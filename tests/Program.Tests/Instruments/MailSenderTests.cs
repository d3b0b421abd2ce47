/*
 * Drives MailSender from a plain screen. When mail is available it presents a compose controller
 * filled from the arguments; with CanSendMail turned off it shows an error alert on the key
 * window's root controller instead. The static CanSendMail switch is restored in a finally block
 * so later tests in the collection can send again.
 */
using System.Text;
using MessageUI;
using ProgLib;
using ProgLib.Controllers.Screen;
using ProgLib.Instruments;
using UIKit;
using Xunit;

namespace Program.Tests.Instruments
{
    [Collection("CurrentDirectory")]
    public class MailSenderTests
    {
        /// <summary>
        /// An empty subclass is enough to give MailSender a controller to present from.
        /// </summary>
        private class Screen : OrientationScreenController
        {
        }

        [Fact]
        public void SendMailPresentsAMailWithSubjectBodyRecipientAndAttachment()
        {
            var screen = new Screen();

            MailSender.SendMail("Report", "The rows", screen, new byte[] { 1, 2 }, "rows.bin", "me@server.com");
            var mail = Assert.IsType<MFMailComposeViewController>(screen.PresentedViewController);
            Assert.Equal(new[] { "me@server.com" }, mail.ToRecipients);
            Assert.Equal("Report", mail.Subject);
            Assert.Equal("The rows", mail.MessageBody);
            var attachment = Assert.Single(mail.Attachments);
            Assert.Equal(new byte[] { 1, 2 }, attachment.Data.ToArray());
            Assert.Equal("rows.bin", attachment.FileName);
            // Finishing with Sent dismisses the compose screen, which leaves the screen free to
            // present the second mail.
            mail.Finish(MFMailComposeResult.Sent);
            Assert.Null(screen.PresentedViewController);

            // A text attachment goes as its text; with no recipient given, the fixed one is used.
            MailSender.SendMail("Report", "The rows", screen, "a;b", "rows.csv");
            mail = Assert.IsType<MFMailComposeViewController>(screen.PresentedViewController);
            Assert.Equal("a;b", Encoding.UTF8.GetString(Assert.Single(mail.Attachments).Data.ToArray()));
            Assert.Equal(new[] { "to@server.com" }, mail.ToRecipients);
        }

        [Fact]
        public void WithNoMailAccountSendMailShowsThatEmailIsNotConfigured()
        {
            var screen = new Screen();
            // The alert path needs the application's theme and a key window with a root
            // controller, so both are set up before the call.
            new ProgLibApplication { Theme = new Theme() };
            var window = new UIWindow(UIScreen.MainScreen.Bounds) { RootViewController = new UIViewController() };
            window.MakeKeyAndVisible();
            MFMailComposeViewController.CanSendMail = false;
            try
            {
                MailSender.SendMail("Report", "The rows", screen);

                // Nothing is presented on the passed screen itself; the alert goes to the window's
                // root.
                Assert.Null(screen.PresentedViewController);
                var alert = Assert.IsType<UIAlertController>(window.RootViewController.PresentedViewController);
                Assert.Equal("Error", alert.Title);
                Assert.Equal("Email not configured", alert.Message);
            }
            finally
            {
                MFMailComposeViewController.CanSendMail = true;
            }
        }
    }
}
