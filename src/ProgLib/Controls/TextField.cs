using UIKit;

namespace ProgLib.Controls
{
	/// <summary>
	/// The text input of a detail's text field.
	/// </summary>
	public class TextField : UITextField
	{
	}
}
