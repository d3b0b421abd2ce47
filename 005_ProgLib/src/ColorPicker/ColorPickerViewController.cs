using System;
using CoreGraphics;
using UIKit;
using Foundation;
using ProgLib.Controllers;
using ProgLib.Generic;
using System.Runtime.CompilerServices;
using ProgLib.Controllers.Screen;

namespace ProgLib.ColorPicker
{
	/// <summary>
	/// Colour picker screen with a hue/saturation image, a brightness gradient, and numeric and
	/// hexadecimal text fields. The result is reported through the save and cancel callbacks.
	/// </summary>
	public sealed class ColorPickerViewController : OrientationScreenController
	{
	    #region Constants

		/// <summary>
		/// The background is a light grey (white 0.9) and fully opaque.
		/// </summary>
		private const float BackgroundWhiteComponent = 0.9f;
		private const float BackgroundAlphaComponent = 1.0f;
		private const float DefaultMargin = 10;
		private const float LabelMargin = 5;
		private const float LabelHeight = 21;
		private const float LabelWidth = 35;
		private const float TextFieldHeight = 31;
		private const float ColorViewCornerRadius = 5;
		private const float ColorViewHeight = 103;
		private const float HexadecimalTextFieldWdith = 75;
		private const float GradientHeight = 37;

		private const string HueSaturationImageFileName = "HueSaturationGradient.png";
		private const string HorizontalSelectorImageFileName = "HorizontalSelector.png";
		private const string CrosshairSelectorImageFileName = "CrosshairSelector.png";

		/// <summary>
		/// The hexadecimal entry takes 6 characters; each integer entry takes at most 3 digits.
		/// </summary>
		private const int HexadecimalLength = 6;
		private const int IntegerLength = 3;

		#endregion

        #region Fields

		/// <summary>
		/// Both callbacks are readonly, so they can be set only in the constructor. Either may be
		/// null, because both parameters are optional.
		/// </summary>
		private readonly Action<ColorPickerViewController> colorPickerSaved;
		private readonly Action<ColorPickerViewController> colorPickerCancelled;

		private UIColor selectedColor;
		private UIView colorView;
		private UIImageView hueSaturationView;
		private GradientView brightnessView;
		private UIImageView horizontalSelector;
		private UIImageView crosshairSelector;
		private UITextField hueField;
		private UITextField saturationField;
		private UITextField brightnessField;
		private UITextField redField;
		private UITextField greenField;
		private UITextField blueField;
		private UITextField hexField;
		private UITextField entryField;
		private UIImageView movingView;

        #endregion

        #region Constructors

		/// <summary>
		/// The title is shown by the picker. The saveAction and cancelAction arguments default to
		/// null.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ColorPickerViewController(UIColor color, string title, Action<ColorPickerViewController> saveAction = null, Action<ColorPickerViewController> cancelAction = null)
		{
			
		}

		#endregion

		#region Properties

		/// <summary>
		/// Write-only: the colour can be pushed in, but it cannot be read back through this
		/// property.
		/// </summary>
		public UIColor SelectedColor
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		#endregion

		#region Overrides

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void LoadView()
		{
			
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void AfterViewDidAppear()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void WillAnimateRotation(UIInterfaceOrientation toInterfaceOrientation, double duration)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void TouchesBegan(NSSet touches, UIEvent evt)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void TouchesMoved(NSSet touches, UIEvent evt)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void TouchesEnded(NSSet touches, UIEvent evt)
		{
		}

		#endregion

		#region Utilities

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void CreateView()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void MoveSelectors()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void EvaluateTouchForHueSaturation(UITouch touch)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void EvaluateTouchForBrightness(UITouch touch)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SetColorValues()
		{
		}

		#endregion

		#region Actions

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SaveButton_Clicked(object sender, EventArgs e)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void CancelButton_Clicked(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Export binds these methods to the UITextFieldDelegate selectors. The selector strings
		/// must stay exact, while the C# method names can change freely.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Export("textFieldDidBeginEditing:")]
		public void EditingStarted(UITextField textField)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[Export("textFieldDidEndEditing:")]
		public void EditingEnded(UITextField textField)
		{
		}

		#endregion
	}
}
