// Stand-in for MessageUI.MFMailComposeViewController (Xamarin.iOS): the mail composer holds the
// recipients, subject, body and attachments it is given; nothing is sent. Finish plays the user
// ending it.
using System;
using System.Collections.Generic;
using Foundation;
using UIKit;

namespace MessageUI
{
	public class MFMailComposeViewController : UINavigationController
	{
		readonly List<(NSData Data, string MimeType, string FileName)> attachments = new List<(NSData, string, string)> ();

		/// <summary>
		/// Whether the device has a mail account: the stand-in's has one, unless a test says it has
		/// none.
		/// </summary>
		public static bool CanSendMail { get; set; } = true;

		public event EventHandler<MFComposeResultEventArgs> Finished;

		public string[] ToRecipients { get; private set; }

		public string Subject { get; private set; }

		public string MessageBody { get; private set; }

		public (NSData Data, string MimeType, string FileName)[] Attachments {
			get { return attachments.ToArray (); }
		}

		public virtual void SetToRecipients (string[] recipients)
		{
			ToRecipients = recipients;
		}

		public virtual void SetSubject (string subject)
		{
			Subject = subject;
		}

		public virtual void SetMessageBody (string body, bool isHtml)
		{
			MessageBody = body;
		}

		public virtual void AddAttachmentData (NSData attachment, string mimeType, string fileName)
		{
			attachments.Add ((attachment, mimeType, fileName));
		}

		/// <summary>The user ends the composer (sends, saves or cancels the mail).</summary>
		public void Finish (MFMailComposeResult result)
		{
			Finished?.Invoke (this, new MFComposeResultEventArgs (this, result));
		}
	}
}
