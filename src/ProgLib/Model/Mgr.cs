using System;
using System.Collections.Concurrent;

namespace ProgLib.Model
{
	/// <summary>
	/// The app's services, one of each kind, made on first use.
	/// </summary>
	public static class Mgr
	{
		private static readonly ConcurrentDictionary<Type, object> services = new ConcurrentDictionary<Type, object>();

		public static T Get<T>() where T : new()
		{
			return (T)services.GetOrAdd(typeof(T), _ => new T());
		}
	}
}
