using ProgLib.Controllers.Screen;
using System.Runtime.CompilerServices;

namespace ProgLib.Access
{
	/// <summary>
	/// Detail screen for the Access screens. The filter, sort and form-field controllers cast their
	/// owner to this type to read Entries.
	/// </summary>
	public class AccessDetailScreenController : DetailScreenController
	{
		/// <summary>The entries the screen holds (none: null).</summary>
		public System.Collections.Generic.List<AccessField> Entries { get; set; }

		#region Actions

		[MethodImpl(MethodImplOptions.NoInlining)]
        public override void LoadData(object data)
		{
		}

        #endregion
	}
}
