using System.Reflection;
using UIKit;

namespace ProgLib.Controllers.Adapter
{
	public partial class MetroAdapter : RowViewAdapter
	{
		private UICollectionViewFlowLayout layout;
		/// <summary>
		/// Three states: null until set, then true or false.
		/// </summary>
		private bool? dynamicImage;
		private MethodInfo dynamicImageMethod;
	}
}
