using System.Collections.Generic;
using UIKit;
using System.Runtime.CompilerServices;

namespace ProgLib.Controllers.Detail
{
	/// <summary>
	/// Contract for screens with text inputs. CustomInputViews maps a string key to the view Type
	/// to create for that input.
	/// </summary>
	public interface ITextInput
	{
		List<UIView> TextFields { [MethodImpl(MethodImplOptions.NoInlining)]get; }
		[MethodImpl(MethodImplOptions.NoInlining)]
        void ShowRow(int row);
		[MethodImpl(MethodImplOptions.NoInlining)]
        void Save();
        EvviVio.Instruments.OrderedDictionary<string, System.Type> CustomInputViews { [MethodImpl(MethodImplOptions.NoInlining)] get; }
        /// <summary>Whether an existing row is shown or a new one entered, and the view over the keyboard.</summary>
        bool IsViewMode { get; }
        bool IsAddMode { get; }
        UIView InputAccessoryView { get; }
    }
}
