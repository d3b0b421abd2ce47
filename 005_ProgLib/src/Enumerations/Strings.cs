using EvviVio.Messages;

namespace ProgLib.Enumerations
{
	/// <summary>
	/// The texts the screens show, under the names the screens give them; each is read from
	/// EvviVio.Messages' resources.
	/// </summary>
	public static class Strings
	{
		public static string Fetching => Resources.fetching;
	}
}
