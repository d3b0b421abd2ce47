/*
 * Draws a linear gradient from the left edge to the right over a clear background. Setting Colors
 * copies each colour's red, green and blue into a flat array of four components per colour, with
 * alpha set to 1. It then builds a device-RGB CGGradient from that array and asks for a redraw.
 * Draw does nothing until Colors has been set.
 */
using System.Collections.Generic;
using CoreGraphics;
using UIKit;
using System.Runtime.CompilerServices;

namespace ProgLib.ColorPicker
{
	public class GradientView : UIView
	{
		#region Constants

		private const int ColorComponentRedIndex = 0;
		private const int ColorComponentGreenIndex = 1;
		private const int ColorComponentBlueIndex = 2;

		private const float ColorComponentAlphaValue = 1.0f;
		private const int ColorComponentCount = 4;

		#endregion

		#region Fields

		private List<UIColor> colors;
		private CGGradient gradient;

		#endregion

        #region Constructors

        [MethodImpl(MethodImplOptions.NoInlining)]
		public GradientView(CGRect frame) 
			: base(frame)
		{
			BackgroundColor = UIColor.Clear;
		}

		#endregion

		[MethodImpl(MethodImplOptions.NoInlining)]
		/// <summary>
		/// The gradient runs from the left edge to the right, the first colour at the left.
		/// </summary>
		public override void Draw(CGRect rect)
		{
			if (gradient == null)
				return;
			// Both points lie on the vertical middle of rect, at its left and right edges, so the
			// colour changes only across.
			UIGraphics.GetCurrentContext().DrawLinearGradient(gradient,
				new CGPoint(rect.X, rect.Y + rect.Height / 2),
				new CGPoint(rect.X + rect.Width, rect.Y + rect.Height / 2),
				CGGradientDrawingOptions.None);
		}

		/// <summary>
		/// The colours, evenly spread from left to right.
		/// </summary>
		public List<UIColor> Colors { [MethodImpl(MethodImplOptions.NoInlining)]set
		{
			colors = value;
			var components = new nfloat[colors.Count * ColorComponentCount];
			for (int i = 0; i < colors.Count; i++)
			{
				var color = colors[i].CGColor.Components;
				components[i * ColorComponentCount + ColorComponentRedIndex] = color[ColorComponentRedIndex];
				components[i * ColorComponentCount + ColorComponentGreenIndex] = color[ColorComponentGreenIndex];
				components[i * ColorComponentCount + ColorComponentBlueIndex] = color[ColorComponentBlueIndex];
				// Alpha always fills the fourth slot as 1, whatever the colour's own alpha. With
				// two colours the array holds 8 values, and the second colour's red sits at index
				// 4.
				components[i * ColorComponentCount + ColorComponentCount - 1] = ColorComponentAlphaValue;
			}
			// A null locations array spreads the colours evenly from 0 to 1.
			gradient = new CGGradient(CGColorSpace.CreateDeviceRGB(), components, null);
			SetNeedsDisplay();
		}}
	}
}
