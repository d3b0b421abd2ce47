// Stand-in for Syncfusion.SfChart.iOS.SFTriangularSeries: a series drawn as the stacked parts of a triangle.
namespace Syncfusion.SfChart.iOS
{
	public class SFTriangularSeries : SFSeries
	{
	}
}
