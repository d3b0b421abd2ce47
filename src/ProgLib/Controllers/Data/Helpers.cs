using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using ProgLib.Model;

namespace ProgLib.Controllers.Data
{
	/// <summary>
	/// Reads what the app keeps in files.
	/// </summary>
	public class Helpers
	{
		/// <summary>
		/// The colour dictionaries of the JSON file at the path: each, by name, its colours by key.
		/// </summary>
		public IDictionary<string, ThemeColorDictionary> DeserializedColorDictionary(string path)
		{
			return JsonConvert.DeserializeObject<Dictionary<string, ThemeColorDictionary>>(File.ReadAllText(path));
		}
	}
}
