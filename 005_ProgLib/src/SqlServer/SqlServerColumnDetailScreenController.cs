using Foundation;
using UIKit;
using EvviVio.Model.Screens;
using EvviVio.Model.Bridges;
using ProgLib.Controllers.Screen;
using ProgLib.Instruments;
using System.CodeDom.Compiler;

namespace ProgLib.SqlServer
{
	public class SqlServerColumnDetailScreenController : DetailScreenController
	{
		#region Methods

		/// <summary>
		/// Empty override, so the column detail screen ignores the data it is given.
		/// </summary>
		public override void LoadData (object data)
		{
		}

		#endregion
	}
}
