// Stand-in for UIKit.UIPickerView (Xamarin.iOS): a spinning list of rows, given by its model.
// The user's pick of a row is played by Pick(row), which tells the model (Selected).
namespace UIKit
{
	public class UIPickerView : UIView
	{
		public UIPickerView ()
		{
		}

		public virtual UIPickerViewModel Model { get; set; }

		public void Pick (nint row, nint component = 0)
		{
			Model?.Selected (this, row, component);
		}
	}
}
