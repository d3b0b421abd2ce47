using System;
using System.Collections.Generic;
using System.Linq;
using CoreGraphics;
using Foundation;
using BrideDex.MacrosLib;
using ProgLib.Controls;
using ProgLib.Enumeration;
using ProgLib.Enumerations;
using ProgLib.Extensions;
using ProgLib.Generic;
using ProgLib.Model;
using ProgLib.Utility;
using Syncfusion.SfChart.iOS;
using UIKit;
using EvviVio.Enumeration;
using EvviVio.Model.Bridges;
using EvviVio.Model.Chart;
using Chart = EvviVio.Model.Database.Chart;
using ChartData = EvviVio.Model.Chart.ChartData;
using FileInfo = EvviVio.Model.Gui.FileInfo;


namespace ProgLib.Controllers.Screen
{
    [Register("PlotChartScreenController")]
    public class PlotChartScreenController : OrientationScreenController
    {
        #region CUSTOM CODE

        //-----------------------------------------------------------------------

        #region Methods

        #region Private

        /// <summary>
        /// The chart's series, one for each of its three slots: each binds to the values of its
        /// slot in the chart's data, is plotted when the chart names a column for it, and is shown
        /// under that column's header (its name when the columns have no header for it).
        /// </summary>
        private List<ChartAxis> Axes()
        {
            return new[] { chart.Series1, chart.Series2, chart.Series3 }
                .Select((name, i) => new ChartAxis
                {
                    Path = $"Series{i + 1}",
                    ShortName = columns?.FirstOrDefault(c => c.Name == name)?.Header ?? name,
                    Selected = !string.IsNullOrEmpty(name),
                    Color = UIColor.White
                })
                .ToList();
        }

        private void CreateChart<T>(SFChart sfChart) where T : SFXyDataSeries, new()
        {
            var xPath = chart.XAxis;
            var yPath = Axes().First(c => c.Selected).Path;
            var label = Axes().First(c => c.Selected).ShortName;
            AddSeries(xPath, yPath, label);

            void AddSeries(string seriesXPath, string seriesYPath, string seriesLabel)
            {
                sfChart.Series.Add(new T
                {
                    ItemsSource = chartData,
                    XBindingPath = seriesXPath,
                    YBindingPath = seriesYPath,
                    Label = seriesLabel
                });
            }
        }

        private void CreateCircularChart<T>(SFChart sfChart) where T : SFCircularSeries, new()
        {
            var xPath = chart.XAxis;
            var yPath = Axes().First(c => c.Selected).Path;
            var label = Axes().First(c => c.Selected).ShortName;
            AddSeries(xPath, yPath, label);

            void AddSeries(string seriesXPath, string seriesYPath, string seriesLabel)
            {
                sfChart.Series.Add(new T
                {
                    ItemsSource = chartData,
                    XBindingPath = seriesXPath,
                    YBindingPath = seriesYPath,
                    Label = seriesLabel
                });
            }
        }

        private void CreateTriangularChart<T>(SFChart sfChart) where T : SFTriangularSeries, new()
        {
            var xPath = chart.XAxis;
            var yPath = Axes().First(c => c.Selected).Path;
            var label = Axes().First(c => c.Selected).ShortName;
            AddSeries(xPath, yPath, label);

            void AddSeries(string seriesXPath, string seriesYPath, string seriesLabel)
            {
                sfChart.Series.Add(new T
                {
                    ItemsSource = chartData,
                    XBindingPath = seriesXPath,
                    YBindingPath = seriesYPath,
                    Label = seriesLabel
                });
            }
        }
        #endregion
        #endregion

        #region Properties

        /// <summary>
        /// The insets and tint of the back button on the navigation bar.
        /// </summary>
        UIEdgeInsets NavigationEdgeInsets => new UIEdgeInsets(0, 0, 0, 0);

        UIColor IndicatorColor => iOSHelper.NavigationBarText;

        /// <summary>
        /// The file the chart is saved as: named after the chart, until its place is chosen.
        /// </summary>
        public FileInfo ExportFileInfo => new FileInfo { FileName = chart?.Name };

        #endregion
        #region Variables
        [Foreign(ignore=true)]
        readonly Chart chart;

        [Foreign(ignore=true)]
        readonly List<ChartData> chartData;

        [Foreign(ignore=true)]
        readonly List<Column> columns;
        PlotChartToolbarDelegate chartToolbarDelegate;
        ButtonType[] toolbarButtonsType;
        SFChart sfChart = new SFChart();
        UIView contentTransformView;
        NSLayoutConstraint leadingConstraint;

        #endregion

        [Foreign(kind = "#SCREEN_SETTER")]
        public ButtonType[] ToolbarButtonsType
        {
            set { toolbarButtonsType = value; }
        }

        [Foreign(kind = "#SCREEN_SETTER")]
        public PlotChartToolbarDelegate ToolbarDelegate
        {
            set { chartToolbarDelegate = value; }
        }

        [Foreign(kind = "#SCREEN_SETTER")]
        public SFChart SFChart
        {
            set { sfChart = value; }
        }

        [Foreign(kind = "#HEADER")]
        /// <include file='Help.xml' path='Help/FragmentClass[@file="PlotChartScreenController.cs"]/FragmentClass[@name="PlotChartScreenConstructor"]/node()' />
        public PlotChartScreenController(Chart chart,
            List<ChartData> chartData, List<Column> columns)
        {
            this.chart = chart;
            this.chartData = chartData;
            this.columns = columns;
        }

        ///<summary>
        /// This method can be overriden.
        /// This method is not visible in the interface, otherwise it would had been virtual.
        /// This method may have multiple signatures.
        ///</summary> 
        [Foreign(kind = "#SCREEN_EVENT")]
        /// <include file='Help.xml' path='Help/FragmentClass[@file="PlotChartScreenController.cs"]/FragmentClass[@name="viewdidlayoutsubviews"]/node()' />
        public override void ViewDidLayoutSubviews() {}

        ///<summary>
        /// This method can be overriden.
        ///</summary> 
        [Foreign(kind = "#SCREEN_EVENT")]
        /// <include file='Help.xml' path='Help/FragmentClass[@file="PlotChartScreenController.cs"]/FragmentClass[@name="beforeviewdidload"]/node()' />
        public override void BeforeViewDidLoad()
        {
            try
            {
                #region MANUAL CODING

                var chartType = new Func<string, int>(s => Constants.StringToReference(chart?.Type, s));
                
                ToolbarButtonsType = new[]
                {
                    ButtonType.HomeButton,
                    ButtonType.SaveButton
                };
                ToolbarDelegate = new PlotChartToolbarDelegate(this);

                NavigationController.NavigationBar.Translucent = false;
                NavigationController.NavigationItem.SetLeftBarButtonItem(IOS_14_2_Security.BarButton(NavigationEdgeInsets,
                    UIImage.FromFile(ProgEventsLogger.ResourcesPath() + "/" + ButtonColorsState.NightLuck + "/BackToForm.png"), IndicatorColor, "", UIBarButtonItemStyle.Plain, (s, e) => Dispose()), false);

                Title = chart?.Description;

                if (chartType(ChartNames.Column) > 0 || chartType(ChartNames.Line) > 0 || chartType(ChartNames.Area) > 0 ||
                    chartType(ChartNames.Bar) > 0 || chartType(ChartNames.StackedColumn) > 0)
                {
                    if (chartType(ChartNames.Column) > 0)
                        CreateChart<SFColumnSeries>(sfChart);
                    if (chartType(ChartNames.Line) > 0)
                        CreateChart<SFLineSeries>(sfChart);
                    if (chartType(ChartNames.Area) > 0)
                        CreateChart<SFAreaSeries>(sfChart);
                    if (chartType(ChartNames.Bar) > 0)
                        CreateChart<SFBarSeries>(sfChart);
                    if (chartType(ChartNames.StackedColumn) > 0)
                        CreateChart<SFStackingColumnSeries>(sfChart);
                }

                if (chartType(ChartNames.Pie) > 0 || chartType(ChartNames.Doughnut) > 0 || chartType(ChartNames.Radar) > 0)
                {
                    if (chartType(ChartNames.Pie) > 0)
                    {
                        CreateCircularChart<SFPieSeries>(sfChart);
                    }

                    if (chartType(ChartNames.Doughnut) > 0)
                    {
                        CreateCircularChart<SFDoughnutSeries>(sfChart);
                    }

                    if (chartType(ChartNames.Radar) > 0)
                    {
                        CreateChart<SFRadarSeries>(sfChart);
                    }
                }


                if (chartType(ChartNames.Scatter) > 0 || chartType(ChartNames.Bubble) > 0)
                {
                    if (chartType(ChartNames.Scatter) > 0)
                    {
                        CreateChart<SFScatterSeries>(sfChart);
                    }

                    if (chartType(ChartNames.Bubble) > 0)
                    {
                        CreateChart<SFBubbleSeries>(sfChart);
                    }
                }

                if (chartType(ChartNames.Funnel) > 0 || chartType(ChartNames.Pinned) > 0 || chartType(ChartNames.EmptyPoint) > 0 ||
                    chartType(ChartNames.SeriesOffset) > 0)
                {
                    if (chartType(ChartNames.Pinned) > 0)
                    {
                        CreateCircularChart<SFDoughnutSeries>(sfChart);
                    }

                    if (chartType(ChartNames.EmptyPoint) > 0)
                    {
                        CreateTriangularChart<SFFunnelSeries>(sfChart);
                    }

                    if (chartType(ChartNames.SeriesOffset) > 0)
                    {
                        CreateTriangularChart<SFPyramidSeries>(sfChart);
                    }

                    if (chartType(ChartNames.Funnel) > 0)
                    {
                        CreateTriangularChart<SFFunnelSeries>(sfChart);
                    }
                }

                View.BackgroundColor = Theme.BackgroundColor;
                sfChart.BackgroundColor = Theme.BackgroundColor;
                sfChart.Delegate = new DidSelectChartDelegator(this);
                sfChart.SetNeedsDisplay();
                new Toolbar().ShowToolBar(chartToolbarDelegate, this, toolbarButtonsType);

                #endregion

            }
            catch (Exception ex)
            {
                Util.LogException(this, ex);
            }
        }

        ///<summary>
        /// This method can be overriden.
        ///</summary> 
        [Foreign(kind = "#SCREEN_EVENT")]
        /// <include file='Help.xml' path='Help/FragmentClass[@file="PlotChartScreenController.cs"]/FragmentClass[@name="afterviewdidload"]/node()' />
        public override void AfterViewDidLoad()
        {
            try
            {
                #region MANUAL CODING

                if (mainView == null)
                {
                    mainView = new UIView(View.Frame) {BackgroundColor = UIColor.White};
                    mainView.TranslatesAutoresizingMaskIntoConstraints = false;
                    View.AddSubview(mainView);
                    mainViewLeadingConstraint = mainView.LeadingAnchor.ConstraintEqualTo(View.LeadingAnchor);
                    mainViewLeadingConstraint.Active = true;
                    mainView.WidthAnchor.ConstraintEqualTo(View.WidthAnchor).Active = true;
                    mainView.HeightAnchor.ConstraintEqualTo(View.HeightAnchor).Active = true;
                    mainView.CenterYAnchor.ConstraintEqualTo(View.CenterYAnchor).Active = true;
                }

                var scrollView = mainView.AddScrollView();
                
                #region Bug fix. Simple height constraint to scrollView will not work.
                var contentView = new UIView{BackgroundColor=UIColor.DarkGray};
                scrollView.AddSubview(contentView);
                contentView.TranslatesAutoresizingMaskIntoConstraints = false;
                contentView.TopAnchor.ConstraintEqualTo(scrollView.TopAnchor).Active = true;
                contentView.BottomAnchor.ConstraintEqualTo(scrollView.BottomAnchor).Active = true;
                contentView.LeadingAnchor.ConstraintEqualTo(scrollView.LeadingAnchor).Active = true;
                contentView.WidthAnchor.ConstraintEqualTo(scrollView.WidthAnchor, 2).Active=true;
                #endregion

                scrollView.TranslatesAutoresizingMaskIntoConstraints = false;
                scrollView.BackgroundColor = Axes()[0].Color;
                scrollView.HeightAnchor.ConstraintEqualTo(mainView.HeightAnchor).Active = true;
                scrollView.AlwaysBounceHorizontal = true;
                

                contentTransformView = new UIView {BackgroundColor = UIColor.Clear, Frame = new CGRect(-Constants.ScreenSize.Width * .5,0,Constants.ScreenSize.Width,Constants.ScreenSize.Height*.7)};
                contentView.AddSubview(contentTransformView);
                contentTransformView.TranslatesAutoresizingMaskIntoConstraints = false;
                sfChart ??= new SFChart();
                sfChart.TranslatesAutoresizingMaskIntoConstraints = false;
                sfChart.BackgroundColor = UIColor.Clear;
                contentTransformView.SizeThatFits(contentView.Frame.Size);
                contentTransformView.AddSubview(sfChart);
                contentTransformView.WidthAnchor.ConstraintEqualTo(contentView.WidthAnchor,2).Active = true;
                contentTransformView.LeadingAnchor.ConstraintEqualTo(contentView.LeadingAnchor).Active = true;
                contentTransformView.TopAnchor.ConstraintEqualTo(contentView.TopAnchor).Active = true;
                contentTransformView.HeightAnchor.ConstraintEqualTo(Constants.ScreenSize.Height * .7).Active = true;
                sfChart.LeadingAnchor.ConstraintEqualTo(contentTransformView.LeadingAnchor).Active = true;
                sfChart.WidthAnchor.ConstraintEqualTo(contentTransformView.WidthAnchor).Active = true;
                sfChart.TopAnchor.ConstraintEqualTo(contentTransformView.TopAnchor).Active = true;
                sfChart.BottomAnchor.ConstraintEqualTo(contentTransformView.BottomAnchor).Active= true;


                #endregion
            }
            catch (Exception ex)
            {
                Util.LogException(this, ex);
            }
        }

        /// <summary>
        /// The chart as a PDF file's bytes: its image on a page (ExportViewController).
        /// </summary>
        public byte[] MakePdf()
        {
            var file = System.IO.Path.GetTempFileName();
            try
            {
                new ExportViewController(ExportChart(), file).SaveAsPdf();
                return System.IO.File.ReadAllBytes(file);
            }
            finally
            {
                System.IO.File.Delete(file);
            }
        }

        /// <summary>
        /// The chart as an image of its size.
        /// </summary>
        public UIImage ExportChart()
        {
            UIGraphics.BeginImageContext(sfChart.Frame.Size);
            sfChart.Layer.RenderInContext(UIGraphics.GetCurrentContext());
            var image = UIGraphics.GetImageFromCurrentImageContext();
            UIGraphics.EndImageContext();
            return image;
        }

        ///<summary>
        /// Generated by MvpXGen. Do not modify.
        ///</summary> 
        #region Outlets

        [Foreign (kind="#OUTLET")]
        [OutletAttribute]
        [System.CodeDom.Compiler.GeneratedCodeAttribute ("iOS Designer", "1.0")]
        UIView mainView { set; get; }

        /// <include file='Help.xml' path='Help/FragmentClass[@file="PlotChartScreenController.cs"]/FragmentClass[@name="mainViewLeadingConstraint"]/node()' />
        [Foreign (kind="#OUTLET")]
        [OutletAttribute]
        [System.CodeDom.Compiler.GeneratedCodeAttribute ("iOS Designer", "1.0")]
        NSLayoutConstraint mainViewLeadingConstraint { set; get; }

        #endregion

        ///<summary>
        /// Generated by MvpXGen. Do not modify.
        ///</summary> 
        #region Designer Generated Code

        /// <include file='Help.xml' path='Help/FragmentClass[@file="PlotChartScreenController.cs"]/FragmentClass[@name="ReleaseDesignerOutlets"]/node()' />
        [Foreign (kind="#COMPONENT_FUNCTION")]
        [System.CodeDom.Compiler.GeneratedCodeAttribute ("iOS Designer", "1.0")]
        void ReleaseDesignerOutlets ()
        {
            this.mainView = null;
            this.mainViewLeadingConstraint = null;
            Util.Dispose (this);
        }

        #endregion
        //-----------------------------------------------------------------------
        #endregion
    }
}
