/*
 * The callback a HorizontalPickerView makes, passing itself and the index of the chosen item.
 */
using System.Runtime.CompilerServices;

namespace ProgLib.Controls.HorizontalPicker
{
    public interface IHorizontalPickerViewDelegate
    {
	[MethodImpl(MethodImplOptions.NoInlining)]
        void DidSelectItem(HorizontalPickerView pickerView, int item);
    }
}
