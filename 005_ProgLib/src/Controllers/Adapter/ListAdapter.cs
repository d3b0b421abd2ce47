using System;
using System.Collections.Generic;
using System.Reflection;

namespace ProgLib.Controllers.Adapter
{
	public partial class ListAdapter : RowViewAdapter
	{
		private Dictionary<string, int> columnWidths;
		private string image;
		private MethodInfo dynamicImageMethod;
		private MethodInfo dynamicUiImageMethod;
		private Dictionary<string, Func<object, string>> formatColumns;
		/// <summary>
		/// Only the reference is fixed; entries can still be added or removed.
		/// </summary>
		private readonly Dictionary<int, string> dynamicImages;
		private GridFlowLayout layout;
	}
}
