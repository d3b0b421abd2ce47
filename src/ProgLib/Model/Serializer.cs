using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;
using ProgLib.Access;

namespace ProgLib.Model
{
	public static class Serializer
	{
		/// <summary>
		/// The entries' values, each read from its JSON (with all it holds), as T.
		/// </summary>
		public static T DeserializeRecursively<T>(IEnumerable<AccessField> entries)
		{
			return new JArray(entries.Select(entry => JToken.Parse(entry.Value))).ToObject<T>();
		}
	}
}
