// Stand-in for Foundation.NSDictionary (Xamarin.iOS): only named here, as the type of the launch
// options; the stand-in launches with none (null), as a launch by the user does.
namespace Foundation
{
	public class NSDictionary : NSObject
	{

		readonly System.Collections.Generic.Dictionary<string, NSObject> values = new System.Collections.Generic.Dictionary<string, NSObject> ();

		public virtual NSObject ObjectForKey (NSObject key)
		{
			return values.TryGetValue (key.ToString (), out NSObject value) ? value : null;
		}

		internal void SetObject (NSObject value, NSObject key)
		{
			values[key.ToString ()] = value;
		}
	}
}
