using UIKit;
using ProgLib.Controls;
using ProgLib.Controllers.Screen;
using EvviVio.Model.Database;
using System.Runtime.CompilerServices;
using Newtonsoft.Json.Linq;
using ProgLib.Controllers.Data;

namespace ProgLib.Access
{
	/// <summary>
	/// Detail screen for the Access screens. The filter, sort and form-field controllers cast their
	/// owner to this type to read Test.
	/// </summary>
	public class AccessDetailScreenController : DetailScreenController
	{
		#region Actions

		[MethodImpl(MethodImplOptions.NoInlining)]
        public override void LoadData(object data)
		{
		}

        #endregion
	}
}
