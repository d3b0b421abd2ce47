using ProgLib.Generic;

using ProgLib.Controllers.Detail;
using Color = EvviVio.Model.Database.ThemeColor;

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
