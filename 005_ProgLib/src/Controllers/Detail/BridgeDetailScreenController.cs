using System.Collections.Generic;
using ProgLib.Controllers.Screen;
using EvviVio.Messages;
using EvviVio.Translate;
using EvviVio.Enumeration;
using ProgLib.Controllers.Data;
using EvviVio.Model.Database;
using EvviVio.Interfaces;
using ProgLib.Generic;

namespace ProgLib.Controllers.Detail
{
    public class BridgeDetailScreenController : Screen.DetailScreenController
    {
		/// <summary>
		/// The edit is sent as a change package before the base loads the data. Data that is not a
		/// Bridge is sent as null.
		/// </summary>
		public override void LoadData(object data)
		{
			Bridge bridge = data as Bridge;
			List<DatabaseChangeBase<IKeyIndexed>> bridges = new List<DatabaseChangeBase<IKeyIndexed>>
			{
				new DatabaseChangeBase<IKeyIndexed>
				{
					Data = bridge,
					ProgEvent = ProgEvent.Edit
				}	
			};
			MessageToPost.Send( new DatabaseChangesPackage { Bridges = bridges});
			base.LoadData(data);
		}
    }
}
