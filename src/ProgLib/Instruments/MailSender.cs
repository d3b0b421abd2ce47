using Foundation;
using MessageUI;
using ProgLib.Controllers.Screen;
using EvviVio.Messages;

namespace ProgLib.Instruments
{
	public static class MailSender
	{
		/// <summary>
		/// The attachment and file name default to null, and the recipient defaults to a fixed
		/// address when none is given.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void SendMail(string subject, string body, OrientationScreenController screenController, object attachment = null, string fileName = null, string to = "to@server.com")
		{
			// With no mail account on the device there is nothing to compose with.
			if (!MFMailComposeViewController.CanSendMail)
			{
				MessageHelper.ShowMessage(Resources.emailNotConfigured, true);
				return;
			}

			MFMailComposeViewController mailController = new MFMailComposeViewController();
			mailController.SetToRecipients(new[] { to });
			mailController.SetSubject(subject);
			mailController.SetMessageBody(body, false);
			// The attachment is bytes as they are, or else the text of the value.
			if (attachment != null)
				mailController.AddAttachmentData(attachment is byte[] bytes ? NSData.FromArray(bytes) : NSData.FromString(attachment.ToString()), "application/octet-stream", fileName);
			mailController.Finished += (sender, e) => e.Controller.DismissViewController(true, null);
			screenController.PresentViewController(mailController, true, null);
		}
	}
}
