using ProgLib.Generic;

using ProgLib.Controllers.Detail;
using Color = EvviVio.Model.Database.ThemeColor;

namespace ProgLib.Controllers.Data
{
    /// <summary>
    /// Variant whose disclosure tap maps the row through rowsToColors before picking the colour.
    /// </summary>
    public class PagedColorDataController : ColorDataController
	{
        #region Handlers

        public override void TapOnDisclosure(int index)
		{
            // The row index goes through rowsToColors, so a visible row need not match its position
            // in Colors.
            PushScreenEvent.Send(new ColorDetailScreenController(Colors[rowsToColors[index]] as Color));
            IsColorSelected = false;
        }

        #endregion
    }
}
