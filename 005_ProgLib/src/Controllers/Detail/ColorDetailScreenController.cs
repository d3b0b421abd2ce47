using ProgLib.Controllers.Screen;

namespace ProgLib.Controllers.Detail
{
	public class ColorDetailScreenController : Screen.DetailScreenController
   	{
		#region Comment 
		#endregion
	

		/// <summary>
		/// Handler for a colour choice; it does nothing here.
		/// </summary>
		public void ColorSelected (object color)
		{
		}	
	}
}
