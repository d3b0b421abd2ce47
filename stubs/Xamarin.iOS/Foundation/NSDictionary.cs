// Stand-in for Foundation.NSDictionary (Xamarin.iOS): values by key. The stand-in's launch
// options are none (null), as a launch by the user's are, and no notification is posted, so none
// carries one: no key has a value.
namespace Foundation
{
	public class NSDictionary : NSObject
	{
		public virtual NSObject ObjectForKey (NSObject key)
		{
			return null;
		}
	}
}
