// Stand-in for CoreAnimation.CALayer (Xamarin.iOS): the layer a view is drawn on; it holds its
// border, corners, clipping and depth; nothing is drawn.
using CoreGraphics;
using Foundation;

namespace CoreAnimation
{
	public class CALayer : NSObject
	{
		public virtual CGColor BorderColor { get; set; }

		public virtual nfloat BorderWidth { get; set; }

		public virtual nfloat CornerRadius { get; set; }

		public virtual bool MasksToBounds { get; set; }

		public virtual nfloat ZPosition { get; set; }

		public virtual void RenderInContext (CGContext ctx)
		{
		}

		/// <summary>Nothing is animated.</summary>
		public virtual void RemoveAllAnimations ()
		{
		}
	}
}
