/*
 * Detail screen for a bridge record. On load it posts a database-changes package that holds the
 * bridge as a single Edit change, then hands the data on to the base detail screen. Data that is
 * not a Bridge is posted as null.
 */
using System.Collections.Generic;
using EvviVio.Messages;
using EvviVio.Enumeration;
using EvviVio.Interfaces;

namespace ProgLib.Controllers.Detail
{
    using Bridge = EvviVio.Model.Database.Bridge;

    public class BridgeDetailScreenController : Screen.DetailScreenController
    {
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
