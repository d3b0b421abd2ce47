using System.Collections;
using System.Linq;

namespace ProgLib.Extensions
{
	public static class ListExtension
	{
		/// <summary>A copy of the list's items.</summary>
		public static object[] ToArray(this IList list)
		{
			return list.Cast<object>().ToArray();
		}
	}
}
