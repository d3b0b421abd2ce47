// Stand-in for UIKit.UIResponder (Xamarin.iOS): what gets the user's touches and typing. One
// responder at a time is the first, the one the typing goes to.
using Foundation;

namespace UIKit
{
	public class UIResponder : NSObject
	{
		static UIResponder firstResponder;

		public virtual bool IsFirstResponder {
			get { return firstResponder == this; }
		}

		/// <summary>The first responder before this one resigns.</summary>
		public virtual bool BecomeFirstResponder ()
		{
			if (firstResponder != this) {
				firstResponder?.ResignFirstResponder ();
				firstResponder = this;
			}
			return true;
		}

		public virtual bool ResignFirstResponder ()
		{
			if (firstResponder == this)
				firstResponder = null;
			return true;
		}

		public virtual void TouchesBegan (NSSet touches, UIEvent evt)
		{
		}

		public virtual void TouchesMoved (NSSet touches, UIEvent evt)
		{
		}

		public virtual void TouchesEnded (NSSet touches, UIEvent evt)
		{
		}

		/// <summary>The views shown over the keyboard and in its place while this one is first.</summary>
		public virtual UIView InputAccessoryView { get; set; }

		public virtual UIView InputView { get; set; }
	}
}
