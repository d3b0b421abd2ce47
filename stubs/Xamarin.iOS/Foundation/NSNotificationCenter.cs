// Stand-in for Foundation.NSNotificationCenter (Xamarin.iOS): the observers of each notification,
// added and removed by the token that AddObserver returns.
using System;
using System.Collections.Generic;

namespace Foundation
{
	public class NSNotificationCenter : NSObject
	{
		readonly List<Observer> observers = new List<Observer> ();

		public static NSNotificationCenter DefaultCenter { get; } = new NSNotificationCenter ();

		public virtual NSObject AddObserver (NSString aName, Action<NSNotification> notify)
		{
			var observer = new Observer { Name = aName.ToString (), Notify = notify };
			observers.Add (observer);
			return observer;
		}

		public virtual void RemoveObserver (NSObject observer)
		{
			observers.Remove (observer as Observer);
		}

		class Observer : NSObject
		{
			public string Name;
			public Action<NSNotification> Notify;
		}
	}
}
