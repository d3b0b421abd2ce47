using Foundation;
using MessageUI;
using ProgLib.Controllers.Screen;
using EvviVio.Instruments;
using UIKit;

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
		}
	}
}
