/*
 * Holds an x-axis value and three series values for a chart, all as untyped objects. The
 * constructor sets all four together, and each can be changed afterwards.
 */
namespace EvviVio.Model.Chart
{
    public class ChartData
    {
        public ChartData(object xAxis, object series1, object series2, object series3)
        {
            XAxis = xAxis;
            Series1 = series1;
            Series2 = series2;
            Series3 = series3;
        }

        public object XAxis
        {
            get; set;
        }

        public object Series1
        {
            get; set;
        }

        public object Series2
        {
            get; set;
        }

        public object Series3
        {
            get; set;
        }
    }
}
