/*
 * Browses remote files in a table. Taps are dropped when CheckBuyOrSelect returns true, and the
 * home button does nothing, so the screen stays where it is.
 */
using ProgLib.Controllers.Screen;

namespace ProgLib.Controllers.Data
{	
	public class RemoteFileBrowserDataController : TableDataController
	{
		/// <summary>
		/// The screen controller seen as this browser's type; null when it is another type or is
		/// gone.
		/// </summary>
		public RemoteFileBrowserScreenController RemoteFileBrowserScreenController { get { return ScreenController as RemoteFileBrowserScreenController; } }
		public override void TapOnDisclosure(int index)
		{
			if (CheckBuyOrSelect())
				return;

			base.TapOnDisclosure(index);
		}

		public override void HomeTouched()
		{			
		}

		public RemoteFileBrowserDataController()
		{			
		} 
	}
}
