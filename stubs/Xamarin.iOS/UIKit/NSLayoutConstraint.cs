// Stand-in for UIKit.NSLayoutConstraint (Xamarin.iOS): a tie between two anchors, active or not;
// nothing is laid out.
using Foundation;

namespace UIKit
{
	public class NSLayoutConstraint : NSObject
	{
		internal NSLayoutConstraint (NSObject firstAnchor, NSObject secondAnchor)
		{
			FirstAnchor = firstAnchor;
			SecondAnchor = secondAnchor;
		}

		public virtual NSObject FirstAnchor { get; }

		public virtual NSObject SecondAnchor { get; }

		public virtual bool Active { get; set; }

		public virtual nfloat Constant { get; set; }

		public virtual nfloat Multiplier { get; internal set; } = 1;
	}
}
