using System;
using System.Collections.Generic;
using System.Globalization;
using CoreGraphics;
using UIKit;
using Foundation;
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
		private const float HexadecimalTextFieldWidth = 75;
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
			selectedColor = color;
			Title = title;
			colorPickerSaved = saveAction;
			colorPickerCancelled = cancelAction;
		}

		#endregion

		#region Properties

		/// <summary>
		/// The colour pushed in, or picked; the save callback reads it here. A colour pushed in
		/// once the view is loaded is shown at once.
		/// </summary>
		public UIColor SelectedColor
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get => selectedColor;
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				selectedColor = value;
				if (IsViewLoaded)
				{
					SetColorValues();
					MoveSelectors();
				}
			}
		}

		#endregion

		#region Overrides

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void LoadView()
		{
			View = new UIView(UIScreen.MainScreen.Bounds)
			{
				BackgroundColor = UIColor.FromWhiteAlpha(BackgroundWhiteComponent, BackgroundAlphaComponent)
			};
			CreateView();
			SetColorValues();
		}

		/// <summary>
		/// The selectors go to the colour once the views have their places.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void AfterViewDidAppear()
		{
			MoveSelectors();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void WillAnimateRotation(UIInterfaceOrientation toInterfaceOrientation, double duration)
		{
			MoveSelectors();
		}

		/// <summary>
		/// A touch on the hue/saturation image moves the crosshair, and one on the brightness
		/// gradient moves the horizontal selector; either ends the typing in a field.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void TouchesBegan(NSSet touches, UIEvent evt)
		{
			entryField?.ResignFirstResponder();
			var touch = (UITouch)touches.AnyObject;
			var point = touch.LocationInView(View);
			if (hueSaturationView.Frame.Contains(point))
			{
				movingView = crosshairSelector;
				EvaluateTouchForHueSaturation(touch);
			}
			else if (brightnessView.Frame.Contains(point))
			{
				movingView = horizontalSelector;
				EvaluateTouchForBrightness(touch);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void TouchesMoved(NSSet touches, UIEvent evt)
		{
			var touch = (UITouch)touches.AnyObject;
			if (movingView == crosshairSelector)
				EvaluateTouchForHueSaturation(touch);
			else if (movingView == horizontalSelector)
				EvaluateTouchForBrightness(touch);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void TouchesEnded(NSSet touches, UIEvent evt)
		{
			movingView = null;
		}

		#endregion

		#region Utilities

		/// <summary>
		/// From the top: the colour, the hue/saturation image with its crosshair, the brightness
		/// gradient with its selector, then the H, S and B fields, the R, G and B fields and the
		/// hexadecimal field, each after its label. Cancel and Save are on the navigation bar.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void CreateView()
		{
			var width = View.Bounds.Width - 2 * DefaultMargin;
			nfloat y = DefaultMargin;

			colorView = new UIView(new CGRect(DefaultMargin, y, width, ColorViewHeight)) { BackgroundColor = selectedColor };
			colorView.Layer.CornerRadius = ColorViewCornerRadius;
			View.AddSubview(colorView);
			y += ColorViewHeight + DefaultMargin;

			hueSaturationView = new UIImageView(UIImage.FromBundle(HueSaturationImageFileName)) { Frame = new CGRect(DefaultMargin, y, width, width / 2) };
			View.AddSubview(hueSaturationView);
			crosshairSelector = new UIImageView(UIImage.FromBundle(CrosshairSelectorImageFileName));
			View.AddSubview(crosshairSelector);
			y += hueSaturationView.Frame.Height + DefaultMargin;

			brightnessView = new GradientView(new CGRect(DefaultMargin, y, width, GradientHeight));
			View.AddSubview(brightnessView);
			horizontalSelector = new UIImageView(UIImage.FromBundle(HorizontalSelectorImageFileName));
			View.AddSubview(horizontalSelector);
			y += GradientHeight + DefaultMargin;

			// Three fields to a row, each after its label.
			var fieldWidth = (width - 3 * (LabelWidth + LabelMargin) - 2 * DefaultMargin) / 3;
			UITextField AddField(string label, int column, nfloat fieldY, nfloat fieldWidth)
			{
				var x = DefaultMargin + column * (LabelWidth + LabelMargin + fieldWidth + DefaultMargin);
				View.AddSubview(new UILabel(new CGRect(x, fieldY + (TextFieldHeight - LabelHeight) / 2, LabelWidth, LabelHeight)) { Text = label });
				var field = new UITextField(new CGRect(x + LabelWidth + LabelMargin, fieldY, fieldWidth, TextFieldHeight)) { WeakDelegate = this };
				View.AddSubview(field);
				return field;
			}
			hueField = AddField("H", 0, y, fieldWidth);
			saturationField = AddField("S", 1, y, fieldWidth);
			brightnessField = AddField("B", 2, y, fieldWidth);
			y += TextFieldHeight + DefaultMargin;
			redField = AddField("R", 0, y, fieldWidth);
			greenField = AddField("G", 1, y, fieldWidth);
			blueField = AddField("B", 2, y, fieldWidth);
			y += TextFieldHeight + DefaultMargin;
			hexField = AddField("#", 0, y, HexadecimalTextFieldWidth);

			NavigationItem.SetLeftBarButtonItem(new UIBarButtonItem(UIBarButtonSystemItem.Cancel, CancelButton_Clicked), false);
			NavigationItem.SetRightBarButtonItems(new[] { new UIBarButtonItem(UIBarButtonSystemItem.Save, SaveButton_Clicked) }, false);
		}

		/// <summary>
		/// The crosshair goes to the hue (across) and saturation (full at the top) on the image,
		/// and the horizontal selector to the brightness (full at the right) on the gradient.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void MoveSelectors()
		{
			selectedColor.GetHSBA(out nfloat hue, out nfloat saturation, out nfloat brightness, out _);
			var image = hueSaturationView.Frame;
			crosshairSelector.Frame = new CGRect(
				image.X + hue * image.Width - crosshairSelector.Frame.Width / 2,
				image.Y + (1 - saturation) * image.Height - crosshairSelector.Frame.Height / 2,
				crosshairSelector.Frame.Width, crosshairSelector.Frame.Height);
			var gradient = brightnessView.Frame;
			horizontalSelector.Frame = new CGRect(
				gradient.X + brightness * gradient.Width - horizontalSelector.Frame.Width / 2,
				gradient.Y + (gradient.Height - horizontalSelector.Frame.Height) / 2,
				horizontalSelector.Frame.Width, horizontalSelector.Frame.Height);
		}

		/// <summary>
		/// The touch on the image picks the hue (across) and saturation (down from full); the
		/// brightness stays.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void EvaluateTouchForHueSaturation(UITouch touch)
		{
			var point = touch.LocationInView(hueSaturationView);
			var bounds = hueSaturationView.Bounds;
			selectedColor.GetHSBA(out _, out _, out nfloat brightness, out _);
			selectedColor = UIColor.FromHSB(
				Math.Clamp(point.X / bounds.Width, 0, 1),
				1 - Math.Clamp(point.Y / bounds.Height, 0, 1),
				brightness);
			SetColorValues();
			MoveSelectors();
		}

		/// <summary>
		/// The touch on the gradient picks the brightness (across); hue and saturation stay.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void EvaluateTouchForBrightness(UITouch touch)
		{
			var point = touch.LocationInView(brightnessView);
			selectedColor.GetHSBA(out nfloat hue, out nfloat saturation, out _, out _);
			selectedColor = UIColor.FromHSB(hue, saturation, Math.Clamp(point.X / brightnessView.Bounds.Width, 0, 1));
			SetColorValues();
			MoveSelectors();
		}

		/// <summary>
		/// Every field shows the selected colour: hue in degrees, saturation and brightness in
		/// percent, red, green and blue from 0 to 255, and the hexadecimal RRGGBB. The colour view
		/// shows it, and the gradient runs from black to its hue and saturation at full brightness.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SetColorValues()
		{
			selectedColor.GetHSBA(out nfloat hue, out nfloat saturation, out nfloat brightness, out _);
			selectedColor.GetRGBA(out nfloat red, out nfloat green, out nfloat blue, out _);
			int r = (int)Math.Round(red * 255), g = (int)Math.Round(green * 255), b = (int)Math.Round(blue * 255);

			hueField.Text = ((int)Math.Round(hue * 360)).ToString();
			saturationField.Text = ((int)Math.Round(saturation * 100)).ToString();
			brightnessField.Text = ((int)Math.Round(brightness * 100)).ToString();
			redField.Text = r.ToString();
			greenField.Text = g.ToString();
			blueField.Text = b.ToString();
			hexField.Text = $"{r:X2}{g:X2}{b:X2}";

			colorView.BackgroundColor = selectedColor;
			brightnessView.Colors = new List<UIColor> { UIColor.Black, UIColor.FromHSB(hue, saturation, 1) };
		}

		#endregion

		#region Actions

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SaveButton_Clicked(object sender, EventArgs e)
		{
			entryField?.ResignFirstResponder();
			colorPickerSaved?.Invoke(this);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void CancelButton_Clicked(object sender, EventArgs e)
		{
			colorPickerCancelled?.Invoke(this);
		}

		/// <summary>
		/// Export binds these methods to the UITextFieldDelegate selectors. The selector strings
		/// must stay exact, while the C# method names can change freely.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Export("textFieldDidBeginEditing:")]
		public void EditingStarted(UITextField textField)
		{
			entryField = textField;
		}

		/// <summary>
		/// The value typed takes the place of its part of the colour, kept within its range, and
		/// all the fields follow. A value that is not a number of at most three digits (six
		/// hexadecimal ones for the hexadecimal field) is dropped, and the field shows the colour
		/// again.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Export("textFieldDidEndEditing:")]
		public void EditingEnded(UITextField textField)
		{
			entryField = null;
			var text = textField.Text.Trim().TrimStart('#');
			selectedColor.GetHSBA(out nfloat hue, out nfloat saturation, out nfloat brightness, out _);
			selectedColor.GetRGBA(out nfloat red, out nfloat green, out nfloat blue, out _);

			if (textField == hexField)
			{
				if (text.Length == HexadecimalLength && int.TryParse(text, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out int rgb))
					selectedColor = UIColor.FromRGB(rgb >> 16 & 0xFF, rgb >> 8 & 0xFF, rgb & 0xFF);
			}
			else if (text.Length <= IntegerLength && int.TryParse(text, NumberStyles.None, CultureInfo.InvariantCulture, out int value))
			{
				if (textField == hueField)
					selectedColor = UIColor.FromHSB(Math.Min(value, 360) / (nfloat)360 % 1, saturation, brightness);
				else if (textField == saturationField)
					selectedColor = UIColor.FromHSB(hue, Math.Min(value, 100) / (nfloat)100, brightness);
				else if (textField == brightnessField)
					selectedColor = UIColor.FromHSB(hue, saturation, Math.Min(value, 100) / (nfloat)100);
				else
				{
					var part = Math.Min(value, 255) / (nfloat)255;
					selectedColor = new UIColor(textField == redField ? part : red, textField == greenField ? part : green, textField == blueField ? part : blue, 1);
				}
			}

			SetColorValues();
			MoveSelectors();
		}

		#endregion
	}
}
