using System;
using System.Collections.Generic;
using System.Linq;
using ProgLib.Model;
using ProgLib.Controllers.Data;

namespace ProgLib.Controllers.Screen
{

	/// <summary>
	/// Grid screen set up only through write-only setters: rows, their images, a default image and
	/// a selection callback.
	/// </summary>
	public class SelectScreenController : MainGridScreenController
	{
		List<string> rows, images;
		string image;
		Action<string, int> selectHandler;

		public List<string> Rows
		{ set { rows = value; } }

		public List<string> Images
		{ set { images = value; } }

		public string Image
		{ set { image = value; } }

		public Action<string, int> SelectHandler
		{ set { selectHandler = value; } }

		public SelectScreenController()
		{
			DataController = new SelectDataController();
		}

		/// <summary>
		/// The rows, each with its image (else the screen's image), are the menu the screen lists.
		/// </summary>
		public override void InitState()
		{
			Parent = new Menu { Items = rows.Select((row, index) => new MenuItem(row) { IconData = images?.ElementAtOrDefault(index) ?? image }).ToList(), Selected = selectHandler };
			base.InitState();
		}

		/// <summary>The screen closes, and the row of that index is the caller's choice.</summary>
		public void Select(int index)
		{
			NavigationController?.PopViewController(true);
			selectHandler?.Invoke(rows[index], index);
		}
	}
}
