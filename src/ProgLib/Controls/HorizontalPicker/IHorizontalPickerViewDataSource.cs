/*
 * The source a HorizontalPickerView asks for its number of items and for the title at each item
 * index.
 */
using System.Runtime.CompilerServices;

namespace ProgLib.Controls.HorizontalPicker
{
    public interface IHorizontalPickerViewDataSource
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        int NumberOfItems(HorizontalPickerView pickerView);

        [MethodImpl(MethodImplOptions.NoInlining)]
        string TitleForItem(HorizontalPickerView pickerView, int item);
    }
}
