// Stand-in for UIKit.UIFont (Xamarin.iOS): a font holds its name and size; the system sizes
// are the host's (17 and 12 points).
using Foundation;

namespace UIKit
{
	public class UIFont : NSObject
	{
		UIFont (string name, nfloat size)
		{
			Name = name;
			PointSize = size;
		}

		public static nfloat LabelFontSize {
			get { return 17; }
		}

		public static nfloat SmallSystemFontSize {
			get { return 12; }
		}

		public virtual string Name { get; }

		public virtual nfloat PointSize { get; }

		public static UIFont BoldSystemFontOfSize (nfloat size)
		{
			return new UIFont (".SFUI-Semibold", size);
		}

		public static UIFont SystemFontOfSize (nfloat size)
		{
			return new UIFont (".SFUI-Regular", size);
		}

		public static UIFont FromName (string name, nfloat size)
		{
			return new UIFont (name, size);
		}
	}
}
