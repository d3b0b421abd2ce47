// Stand-in for UIKit.UICollectionViewScrollPosition (Xamarin.iOS): where an item is scrolled to.
using System;

namespace UIKit
{
	[Flags]
	public enum UICollectionViewScrollPosition : ulong
	{
		None = 0,
		Bottom = 1 << 5
	}
}
