using System;
using System.Collections.Generic;
using CoreGraphics;
using ProgLib.Controllers.Data;
using EvviVio.Instruments;
using EvviVio.Messages;
using ProgLib.Generic;
using UIKit;
using EvviVio.Translate;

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
	}
}
