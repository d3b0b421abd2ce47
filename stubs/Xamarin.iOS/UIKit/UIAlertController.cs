// Stand-in for UIKit.UIAlertController (Xamarin.iOS): an alert holds its title, message and
// actions (its buttons); nothing is drawn.
using System.Collections.Generic;

namespace UIKit
{
	public class UIAlertController : UIViewController
	{
		readonly List<UIAlertAction> actions = new List<UIAlertAction> ();

		public static UIAlertController Create (string title, string message, UIAlertControllerStyle preferredStyle)
		{
			return new UIAlertController { Title = title, Message = message };
		}

		public virtual string Message { get; set; }

		public virtual UIAlertAction[] Actions {
			get { return actions.ToArray (); }
		}

		public virtual void AddAction (UIAlertAction action)
		{
			actions.Add (action);
			action.Controller = this;
		}
	}
}
