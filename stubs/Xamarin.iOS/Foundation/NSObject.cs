// Stand-in for Foundation.NSObject (Xamarin.iOS): the root of the host's objects. It keeps the
// main thread's queue, which UIApplication.Main runs, and reads values by key (key-value coding).
using System;
using System.Collections.Concurrent;
using System.Reflection;

namespace Foundation
{
	public class NSObject
	{
		/// <summary>The work queued for the main thread; UIApplication.Main runs it.</summary>
		internal static readonly ConcurrentQueue<Action> MainQueue = new ConcurrentQueue<Action>();

		public void BeginInvokeOnMainThread (Action action)
		{
			MainQueue.Enqueue (action);
		}

		/// <summary>
		/// Key-value coding: the property or field named by the key (or "_" + key), public or not,
		/// on this object's class or a base class.
		/// </summary>
		public virtual NSObject ValueForKey (NSString key)
		{
			const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.IgnoreCase | BindingFlags.DeclaredOnly;
			for (Type type = GetType (); type != null; type = type.BaseType) {
				PropertyInfo property = type.GetProperty (key.ToString (), flags);
				if (property != null)
					return property.GetValue (this) as NSObject;
				FieldInfo field = type.GetField (key.ToString (), flags) ?? type.GetField ("_" + key, flags);
				if (field != null)
					return field.GetValue (this) as NSObject;
			}
			throw new InvalidOperationException ("This class is not key value coding-compliant for the key " + key + ".");
		}

		/// <summary>
		/// Runs the action on the main thread and waits for it: the stand-in's caller is on the
		/// main thread.
		/// </summary>
		public void InvokeOnMainThread (Action action)
		{
			action ();
		}

		/// <summary>
		/// Key-value coding: sets the field named by the key (or "_" + key), public or not, on this
		/// object's class or a base class.
		/// </summary>
		public virtual void SetValueForKey (NSObject value, NSString key)
		{
			const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.IgnoreCase | BindingFlags.DeclaredOnly;
			for (Type type = GetType (); type != null; type = type.BaseType) {
				FieldInfo field = type.GetField (key.ToString (), flags) ?? type.GetField ("_" + key, flags);
				if (field != null) {
					field.SetValue (this, value);
					return;
				}
			}
			throw new InvalidOperationException ("This class is not key value coding-compliant for the key " + key + ".");
		}

		/// <summary>Releases the native object, of which the stand-in has none.</summary>
		public void Dispose ()
		{
		}
	}
}
