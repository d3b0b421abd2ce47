// Stand-in for Foundation.NSNotification (Xamarin.iOS): a notification, by name, that the
// notification center hands to its observers.
namespace Foundation
{
	public class NSNotification : NSObject
	{
		internal NSNotification (NSString name)
		{
			Name = name;
		}

		public virtual NSString Name { get; }

		/// <summary>What the notification tells, by key.</summary>
		public virtual NSDictionary UserInfo { get; internal set; }
	}
}
