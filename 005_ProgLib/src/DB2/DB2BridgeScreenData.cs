using UIKit;
using Newtonsoft.Json.Linq;
using ProgLib.Bridge;
using ProgLib.Helpers;
using ProgLib.Model;
using ProgLib.PackageObject;
using ProgLib.Session;
using EvviVio.Helpers;
using EvviVio.Messages;
using EvviVio.Messages.Object.Reply;
using EvviVio.Model.Screens;
using ProgLib.Controllers.Bridge;

namespace ProgLib.DB2
{
	/// <summary>
	/// DB2 subtype of the bridge screen data with no members of its own. LoadData uses it to carry
	/// the bridge method.
	/// </summary>
	public class DB2BridgeScreenData : EvviVio.Model.Screens.BridgeScreenData
	{
	}
}
