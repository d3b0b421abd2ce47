/*
 * For an Output child, loading is replaced by a fixed menu of three rows, List, Graph and Text,
 * with only List flagged "1". Any other child is loaded by the base class.
 */
using System.Linq;
using System.Collections.Generic;
using ProgLib.Model;

namespace ProgLib.Controllers.Data
{
	public class BaseMetroDataController : TableDataController
	{
		public override void LoadData(ProgLib.Model.Parent parent) 
		{
			var list = new List<string> { "List", "Graph", "Text" };
			if (parent.Child.Type == (byte)EvviVio.Enumeration.ItemTypeEnum.Output)
			{
				var data = new List<Metro>();
                // Example: the rows come out as List "1", Graph "0", Text "0".
                data.AddRange(from name in list let isEnabled = name == "List" select new Metro { Name = name, Flag = isEnabled ? "1" : "0" });
				Rows = data.ToArray();
			}
			else
				base.LoadData(parent);
		}

        public override void TapOnDisclosure(int index)
        {
            base.TapOnDisclosure(index);
        }
    }
}
