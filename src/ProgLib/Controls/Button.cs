using CoreGraphics;
using UIKit;

namespace ProgLib.Controls
{
	/// <summary>
	/// A button whose title colour and background are set for its plain, normal look.
	/// </summary>
	public class Button : UIButton
	{
		public Button(CGRect frame) : base(frame)
		{
		}

		public void SetColor(UIColor color, UIControlState state)
		{
			SetTitleColor(color, state);
		}

		/// <summary>
		/// The background of the button in its normal state.
		/// </summary>
		public UIColor NormalBackgroundColor
		{
			set => BackgroundColor = value;
		}

		/// <summary>
		/// The title colour of the button in its normal state.
		/// </summary>
		public UIColor PlainTitleColor
		{
			set => SetTitleColor(value, UIControlState.Normal);
		}
	}
}
