// Stand-in for UIKit.UIPickerViewModel (Xamarin.iOS): what a picker view shows and what it is told
// when a row is picked (Selected).
using Foundation;

namespace UIKit
{
	public class UIPickerViewModel : NSObject
	{
		public UIPickerViewModel ()
		{
		}

		public virtual void Selected (UIPickerView pickerView, nint row, nint component)
		{
		}
	}
}
