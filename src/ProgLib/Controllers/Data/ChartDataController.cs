/*
 * Lists the chart rows of the loaded event's list, ordered by Position, in 19 columns. The first
 * header depends on the child's type: "Ops" for a Theory, "Cond" otherwise. Loading sends a
 * ChartRequest; a null or empty answer sends a purchase command instead of filling the rows.
 * Tapping a row builds a script from the chart's table and XChgId and sends it as a
 * RunStatCommand.
 */
using System.Collections.Generic;
using System.Linq;
using EvviVio.Model.Database;
using EvviVio.Enumeration;
using ProgLib.Model;

namespace ProgLib.Controllers.Data
{
	public class ChartDataController : TableDataController
	{
		public override List<string> ColumnHeaders 
		{ 
			get 
			{
                var xyCaption = LoadedParent.Event.Child.Name + " / " + LoadedParent.Event.IndependentEvent.Child.Name;
				var operatorCaption = LoadedParent.Event.Child.Type == (byte)ItemTypeEnum.Theory? "Ops" : "Cond";
				return new List<string> { operatorCaption, "x/y", "Chart Name", "Z", "N", "Color", "Use", "Axis", "Filled", "XDati", "XInc", "YDati", "YInc", "Xmin", "Xmax", "Ymin", "Ymax", "Zmin","Zmax"};
			} 
		}

		/// <summary>
		/// 19 widths, matching the 19 headers and 19 names by position.
		/// </summary>
		public override List<int> ColumnWidths { get { return new List<int> { 1, 7, 7, 2, 2, 2, 1, 2, 1, 3, 3, 3, 3, 3, 3, 3, 3, 5, 5 }; } }

		public override void AddRow()
		{
		}
						
		public override List<string> ColumnNames 
		{ 
			get 
			{
				return new List<string> 
				{ 
					"table/operator", 
					"object/dimension", 
					"Name", 
					"Z/level", 
					"N/type", 
					"color", 
					"active/used", 
                    "axis/plotType",
					"filled",
					"XDati", 
					"XInc", 
					"YDati", 
					"YInc", 
					"Xmin", 
					"Xmax", 
					"Ymin", 
					"Ymax",
			        "Zmin",
			        "Zmax"
				};
			} 
		}

		public override void LoadData(ProgLib.Model.Parent parent)
		{			
			ScreenController.ProgressHud.StatusText = "Loading data";
			var data = ServerService(new ChartRequest() { ListId = LoadedParent.Event.ChdId });

			if (data == null || !data.Chart.Any() )
			{
				SendMessage(new PurchaseCommand(ItemTypeEnum.Query, 0));
				return;
			}

			var xyCaption = LoadedParent.Event.Child.Name + " / " + LoadedParent.Event.IndependentEvent.Child.Name;

			// Columns is cached after its first build, so this header change stays. Index 1 is the
			// x/y column.
			Columns[1].Text = xyCaption;

            var orderedData = from d in data.Chart orderby d.Position ascending select d;
			Rows = orderedData.ToArray();
		}

		public override void TapOnDisclosure(int index)
		{
			// When CheckBuyOrSelect returns true, the tap goes no further.
			if (CheckBuyOrSelect())
				return;

			var item = Rows[index] as Chart;

			const string stat = @"Set USETAB= 0;
Set DSID = '{0} %RND(NP){1}';
Do ^STATCHAR(0,"""",1)

Get IFLAG
Run ^%OREDIT('STATNO',.IFLAG,"""",15,20)

Set GLO0 = """"
Set GLO1 = """"
Do PAUSE^%GO
Do ^SCRPAW Goto 940";

			// {0} becomes 1011 when the chart's TableId is 16 and 1051 otherwise, and {1} becomes
			// the chart's XChgId.
			var xy = string.Format(stat, item.TableId == 16 ? 1011 : 1051, item.XChgId);
			SendMessage(new RunStatCommand(xy));
		}
	}
}
