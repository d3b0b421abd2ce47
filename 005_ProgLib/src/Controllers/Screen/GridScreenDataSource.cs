using Foundation;
using UIKit;
using ProgLib.Controllers.Adapter;
using ProgLib.Controllers.View;
using ProgLib.Enumeration;
using EvviVio.Instruments;
using CoreGraphics;
using Syncfusion.SfBusyIndicator.iOS;
using EvviVio.Model.Gui;
using ProgLib.AppSync;
using ProgLib.Attributes;
using EvviVio.Domain;
using ProgLib.Elements;
using ProgLib.Query;
using SmartFormat;
using ProgLib.Core.ETL;
using ProgLib.Generic;
using System.Net.NetworkInformation;

namespace ProgLib.Controllers.Screen
{
    /// <summary>
    /// Set as the data source by ChangeRowView. It adds nothing beyond a base constructor.
    /// </summary>
    public class GridScreenDataSource : UICollectionViewDataSource
    {

        public GridScreenDataSource() : base() {    }
    }
}
