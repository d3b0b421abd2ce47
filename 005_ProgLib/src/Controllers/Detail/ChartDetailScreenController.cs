using UIKit;
using Foundation;
using CoreGraphics;
using ProgLib.Controllers.Data;
using ProgLib.Controllers.Screen;
using ProgLib.Controls;
using ProgLib.Generic;
using EvviVio.Enumeration;
using EvviVio.Messages;
using EvviVio.Translate;
using ChartData = ProgLib.Controllers.Data.ChartData;
using EvviVio.Model.Chart;
using EvviVio.Database;
using EvviVio.Model.Gui;
using ProgLib.Extensions;
using ProgLib.Model;
using Color = ProgLib.Model.Color;
using EvviVio.Model.Bridges;
using EvviVio.Model.Database;
using FileInfo = EvviVio.Model.Gui.FileInfo;

namespace ProgLib.Controllers.Detail
{
    /// <summary>
    /// Detail screen for charts. All behaviour comes from DetailScreenController.
    /// </summary>
    public class ChartDetailScreenController : Screen.DetailScreenController
    {
    }
}
