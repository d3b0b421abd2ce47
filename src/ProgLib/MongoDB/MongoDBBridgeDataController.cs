using ProgLib.Controllers.Data;

namespace ProgLib.MongoDB
{
	/// <summary>
	/// Table controller for the MongoDB bridge screen; its rows open in the MongoDB detail screen.
	/// </summary>
	public class MongoDBBridgeDataController : TableDataController
	{
		/// <summary>A collection's row opens its documents in the MongoDB detail screen.</summary>
		public override void TapOnDisclosure(int index)
		{
			OpenTable(index, new MongoDBBridgeDataController(), new MongoDBDetailScreenController());
		}
	}
}
