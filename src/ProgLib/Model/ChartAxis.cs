using UIKit;

namespace ProgLib.Model
{
	/// <summary>
	/// A series of a chart: the path of its values in the chart's data, the short name it is
	/// shown under, whether the chart plots it, and its colour.
	/// </summary>
	public class ChartAxis
	{
		public string Path { get; set; }

		public string ShortName { get; set; }

		public bool Selected { get; set; }

		public UIColor Color { get; set; }
	}
}
