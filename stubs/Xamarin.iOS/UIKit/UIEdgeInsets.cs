// Stand-in for UIKit.UIEdgeInsets (Xamarin.iOS): the space kept inside each edge.
namespace UIKit
{
	public struct UIEdgeInsets
	{
		public UIEdgeInsets (nfloat top, nfloat left, nfloat bottom, nfloat right)
		{
			Top = top;
			Left = left;
			Bottom = bottom;
			Right = right;
		}

		public nfloat Top;
		public nfloat Left;
		public nfloat Bottom;
		public nfloat Right;
	}
}
