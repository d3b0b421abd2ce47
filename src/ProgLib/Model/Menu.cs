using System;
using System.Collections.Generic;

namespace ProgLib.Model
{
	/// <summary>
	/// A menu to choose from, handed as a screen's parent: its items, its title (the parent's), key and help, and
	/// what is told the text and index of the choice.
	/// </summary>
	public class Menu : Parent
	{
		public List<MenuItem> Items { get; set; } = new List<MenuItem>();
		public string Key { get; set; }
		public string SelectionHelp { get; set; }
		public Action<string, int> Selected { get; set; }
	}

	/// <summary>A menu's item, a row of the screen that lists the menu, shown by its text (Name).</summary>
	public class MenuItem : EvviVio.Interfaces.IModel
	{
		public MenuItem(string text)
		{
			Text = text;
		}

		public string Text { get; set; }
		public string Name => Text;
		/// <summary>The item's image's name.</summary>
		public string IconData { get; set; }
	}
}
