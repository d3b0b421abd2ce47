using System.Collections.Generic;
using EvviVio.Model.Database;

namespace ProgLib.Model
{
	/// <summary>
	/// A colour dictionary: its colours by key.
	/// </summary>
	public class ThemeColorDictionary : Dictionary<string, ThemeColor>
	{
	}
}
