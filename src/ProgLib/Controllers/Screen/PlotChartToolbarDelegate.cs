/*
 * Toolbar actions for the chart plot screen. save posts a CreateFile message with a PDF file
 * description named after the chart. Its Delegate, run when the file is to be created, renders the
 * chart image under that file name and pops back to the root controller. home posts ExecuteTest.
 * The screen is held weakly, so this delegate does not keep it alive, and
 * PlotChartScreenController is null once the screen has been collected.
 */
using System;
using ProgLib.Generic;
using EvviVio.Messages;
using UIKit;
using ProgLib.Controls;
using FileInfo = EvviVio.Model.Gui.FileInfo;

namespace ProgLib.Controllers.Screen
{
	public class PlotChartToolbarDelegate : ToolbarDelegate
	{
		private readonly WeakReference<PlotChartScreenController> plotChartScreenControllerWeakReference;

		public PlotChartToolbarDelegate (PlotChartScreenController plotChartScreenController)
		{
			plotChartScreenControllerWeakReference = new WeakReference<PlotChartScreenController> (plotChartScreenController);
		}

		public PlotChartScreenController PlotChartScreenController
		{ get { return plotChartScreenControllerWeakReference.TryGetTarget (out var screenController) ?screenController : null; } }

		public override void save( ToolbarButton button)
		{
			var fileInfo = PlotChartScreenController.ExportFileInfo;
			fileInfo.FileType = FileInfo.ExportFileType.Pdf;
			fileInfo.Extension = ".pdf";
			fileInfo.Delegate = delegate
			{
				SaveAction (fileInfo);
				PopScreenEvent.Send (UIApplication.SharedApplication.KeyWindow.RootViewController);
			};
			MessageToPost.Send (fileInfo, ProgMessages.CreateFile);
		}

		private void SaveAction(FileInfo fileInfo) 
		{
			var image = PlotChartScreenController.ExportChart();
			new ExportViewController(image, fileInfo.FileName + fileInfo.Extension).SaveAsPdf ();
		}

		public override void home( ToolbarButton button)
		{
			HomeAction ();
		}

		private void HomeAction()
		{
			MessageToPost.Send( ProgMessages.ExecuteTest);
		}

	}
}
