using UIKit;
using ProgLib.Controllers.Screen;
using EvviVio.Instruments;
using EvviVio.Messages;
using EvviVio.Enumeration;
using CoreGraphics;
using EvviVio.Domain;
using ProgLib.Controllers.Data;
using EvviVio.Model.Bridges;


namespace ProgLib.Controllers.Detail
{
    /// <summary>
    /// Detail screen for sorting. Behaviour comes from the base.
    /// </summary>
    public class SortDetailScreenController : Screen.DetailScreenController
	{

	}
}
