using Foundation;
using UIKit;
using EvviVio.Model.Screens;
using EvviVio.Enumeration;

using ProgLib.Controllers.Screen;
using ProgLib.Instruments;
using System.CodeDom.Compiler;

namespace ProgLib.SqlServer
{
	public class SqlServerDetailScreenController : DetailScreenController
	{
		/// <summary>
		/// Empty override, so loading data on this screen does nothing.
		/// </summary>
		public override void LoadData (object data)
		{
		}
	}
}
