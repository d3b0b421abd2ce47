using System.Collections;
using ProgLib.Controllers.Screen;

namespace ProgLib.Controllers.View
{
	/// <summary>
	/// What a screen's view shows: the items behind its rows (the data controller's rows), their
	/// texts and images, a help text, and whether it waits for them.
	/// </summary>
	public class ScreenView
	{
		private readonly BaseScreenController screenController;

		public ScreenView(BaseScreenController screenController)
		{
			this.screenController = screenController;
		}

		public IList Items
		{
			get => screenController.DataController.Rows;
			set => screenController.DataController.Rows = value;
		}

		public IList Data { get; set; }

		public IList ImageData { get; set; }
		public string HelpString { get; set; }
		public bool ShowLoadingPulse { get; set; }
	}
}
