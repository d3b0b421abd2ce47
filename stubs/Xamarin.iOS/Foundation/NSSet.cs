// Stand-in for Foundation.NSSet (Xamarin.iOS): a set of objects, as the touches of an event come.
using System.Linq;

namespace Foundation
{
	public class NSSet : NSObject
	{
		readonly NSObject[] objects;

		public NSSet (params NSObject[] objs)
		{
			objects = objs.Distinct ().ToArray ();
		}

		public virtual NSObject AnyObject {
			get { return objects.FirstOrDefault (); }
		}
	}
}
