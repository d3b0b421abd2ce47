using Color = EvviVio.Model.Database.ThemeColor;

namespace ProgLib.Controllers.Detail
{
	public class ColorDetailScreenController : Screen.DetailScreenController
   	{
		/// <summary>
		/// The detail of the colour; its save hands the colour back to the grid it was opened over.
		/// </summary>
		public ColorDetailScreenController(Color color)
		{
			Data = color;
		}
	

		/// <summary>
		/// Handler for a colour choice; it does nothing here.
		/// </summary>
		public void ColorSelected (object color)
		{
		}	
	}
}
