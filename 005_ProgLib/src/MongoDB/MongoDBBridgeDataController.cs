using ProgLib.Controllers.Data;
using ProgLib.Enumeration;
using ProgLib.Instruments;
using ProgLib.Model;
using EvviVio.Model.Details;
using ProgLib.Controllers.Screen;
using EvviVio.Model.Screens;
using static ProgLib.Enumeration.Constants;
using EvviVio.Model.Database;

namespace ProgLib.MongoDB
{
	/// <summary>
	/// Table controller for the MongoDB bridge screen; it uses TableDataController as it is.
	/// </summary>
	public class MongoDBBridgeDataController : TableDataController
	{

	}
}
