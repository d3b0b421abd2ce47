// Stand-in for MessageUI.MFComposeResultEventArgs (Xamarin.iOS): what the mail composer's
// Finished event tells: the composer and how it ended.
using System;

namespace MessageUI
{
	public class MFComposeResultEventArgs : EventArgs
	{
		public MFComposeResultEventArgs (MFMailComposeViewController controller, MFMailComposeResult result)
		{
			Controller = controller;
			Result = result;
		}

		public MFMailComposeViewController Controller { get; }

		public MFMailComposeResult Result { get; }
	}
}
