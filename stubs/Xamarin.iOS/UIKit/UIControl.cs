// Stand-in for UIKit.UIControl (Xamarin.iOS): a view the user works, as a button. A touch is
// played by SendActionForControlEvents, which raises the events of what was done.
using System;
using System.Collections.Generic;
using CoreGraphics;

namespace UIKit
{
	public class UIControl : UIView
	{
		public UIControl ()
		{
		}

		public UIControl (CGRect frame) : base (frame)
		{
		}

		public event EventHandler TouchUpInside;

		static readonly Dictionary<string, UIViewAppearance> containedAppearances = new Dictionary<string, UIViewAppearance> ();

		/// <summary>The defaults set for the controls inside views of the given kinds, one proxy a set of kinds.</summary>
		public static UIViewAppearance AppearanceWhenContainedIn (params Type[] containers)
		{
			string key = string.Join (",", Array.ConvertAll (containers, c => c.FullName));
			lock (containedAppearances) {
				if (!containedAppearances.TryGetValue (key, out var appearance))
					containedAppearances[key] = appearance = new UIViewAppearance ();
				return appearance;
			}
		}

		public virtual bool Enabled { get; set; } = true;

		public virtual void SendActionForControlEvents (UIControlEvent events)
		{
			if (Enabled && events.HasFlag (UIControlEvent.TouchUpInside))
				TouchUpInside?.Invoke (this, EventArgs.Empty);
		}
	}
}
