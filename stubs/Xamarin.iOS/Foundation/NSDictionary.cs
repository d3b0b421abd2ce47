// Stand-in for Foundation.NSDictionary (Xamarin.iOS): only named here, as the type of the launch
// options; the stand-in launches with none (null), as a launch by the user does.
namespace Foundation
{
	public class NSDictionary : NSObject
	{
	}
}
