// Stand-in for MessageUI.MFMailComposeResult (Xamarin.iOS): how the mail composer ended.
namespace MessageUI
{
	public enum MFMailComposeResult : long
	{
		Cancelled = 0,
		Sent = 2
	}
}
