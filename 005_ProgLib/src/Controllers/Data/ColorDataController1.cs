using Foundation;

using ProgLib.Controllers.Screen;
using ProgLib.Generic;
using ProgLib.Model;

using EvviVio.Database;
using EvviVio.Enumeration;
using EvviVio.Instruments;
using EvviVio.Messages;
using EvviVio.Model;

using CoreGraphics;

using UIKit;
using ProgLib.Controllers.Detail;
using EvviVio.Interfaces;
using EvviVio.Domain;
using ProgLib.Controls;
using ProgLib.Extensions;
using System.Security.Cryptography;

namespace ProgLib.Controllers.Data
{
    /// <summary>
    /// Variant whose disclosure tap maps the row through rows2Colors before picking the colour.
    /// </summary>
    public class ColorDataController1 : ColorDataController
	{
        #region Comment 
        #endregion

        #region Cell Actions


        #endregion
     
        #region Handlers

        public override void TapOnDisclosure(int index)
		{
            // The row index goes through rows2Colors, so a visible row need not match its position
            // in Colors.
            PushScreenEvent.Send(new ColorDetailScreenController(Colors[rows2Colors[index]] as Color));
            IsColorSelected = false;
        }

        #endregion
    }
}
