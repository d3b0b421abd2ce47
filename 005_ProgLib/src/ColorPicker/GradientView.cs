using System.Collections.Generic;
using CoreGraphics;
using UIKit;
using System.Runtime.CompilerServices;

namespace ProgLib.ColorPicker
{
	/// <summary>
	/// View that draws a CGGradient from the list assigned to Colors; the property is write-only.
	/// </summary>
	public class GradientView : UIView
	{
		#region Constants

		/// <summary>
		/// Indices into each colour's component array. Each colour yields 4 components, with alpha
		/// fixed at 1.0.
		/// </summary>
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
			
		}

		#endregion

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void Draw(CGRect rect)
		{
			
		}

		public List<UIColor> Colors { [MethodImpl(MethodImplOptions.NoInlining)]set
		{
			
		}}
	}
}
