// Stand-in for UIKit.UIWebView (Xamarin.iOS): a web page's view. It holds the address it shows and
// the history of the addresses loaded, back and forward; nothing is fetched or drawn. A load
// finishes at once (LoadFinished); an HTML string is shown with its base address.
using System;
using System.Collections.Generic;
using CoreGraphics;
using Foundation;

namespace UIKit
{
	public class UIWebView : UIView
	{
		readonly List<NSUrl> history = new List<NSUrl> ();
		int current = -1;

		public UIWebView (CGRect frame) : base (frame)
		{
		}

		public event EventHandler LoadFinished;

		public event EventHandler LoadError;

		public virtual bool ScalesPageToFit { get; set; }

		/// <summary>The address shown; null before the first load.</summary>
		public virtual NSUrl Url => current < 0 ? null : history[current];

		/// <summary>The HTML string shown in place of a page, if any.</summary>
		public virtual string Html { get; private set; }

		public virtual bool CanGoBack => current > 0;

		public virtual bool CanGoForward => current < history.Count - 1;

		public virtual void LoadRequest (NSUrlRequest request)
		{
			history.RemoveRange (current + 1, history.Count - current - 1);
			history.Add (request.Url);
			Show (current + 1);
		}

		public virtual void LoadHtmlString (string html, NSUrl baseUrl)
		{
			Html = html;
		}

		public virtual void GoBack ()
		{
			Show (current - 1);
		}

		public virtual void GoForward ()
		{
			Show (current + 1);
		}

		public virtual void Reload ()
		{
			Show (current);
		}

		/// <summary>A load finishes at once, so there is none to stop.</summary>
		public virtual void StopLoading ()
		{
		}

		void Show (int page)
		{
			current = page;
			Html = null;
			LoadFinished?.Invoke (this, EventArgs.Empty);
		}
	}
}
