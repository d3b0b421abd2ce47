// Stand-in for UIKit.UIScrollView (Xamarin.iOS): a view whose content scrolls; nothing scrolls.
using CoreGraphics;

namespace UIKit
{
	public class UIScrollView : UIView
	{
		public UIScrollView ()
		{
		}

		public UIScrollView (CGRect frame) : base (frame)
		{
		}

		public virtual bool AlwaysBounceHorizontal { get; set; }

		/// <summary>What the scroll view tells of its scrolling; a test plays a swipe through it.</summary>
		public virtual UIScrollViewDelegate Delegate { get; set; }

		public virtual CGPoint ContentOffset { get; set; }

		public virtual UIEdgeInsets ContentInset { get; set; }

		public virtual CGSize ContentSize { get; set; }

		public virtual nfloat ZoomScale { get; set; } = 1;

		public virtual bool PagingEnabled { get; set; }

		public virtual bool ScrollEnabled { get; set; } = true;

		public virtual bool ShowsHorizontalScrollIndicator { get; set; } = true;

		public virtual bool ShowsVerticalScrollIndicator { get; set; } = true;

		public virtual void SetContentOffset (CGPoint contentOffset, bool animated)
		{
			ContentOffset = contentOffset;
		}
	}
}
