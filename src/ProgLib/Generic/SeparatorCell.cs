using CoreGraphics;
using Foundation;
using UIKit;

namespace ProgLib.Generic
{
	/// <summary>
	/// A line between the items of a menu.
	/// </summary>
	public class SeparatorCell : UICollectionViewCell
	{
		public const string Key = nameof(SeparatorCell);

		[Export("initWithFrame:")]
		public SeparatorCell(CGRect frame) : base(frame)
		{
			BackgroundColor = UIColor.LightGray;
		}
	}
}
