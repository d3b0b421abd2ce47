using ProgLib.Controllers.Screen;
using ProgLib.Instruments;

namespace ProgLib.Mediator
{
	/// <summary>
	/// Hands a choice made on the screen in front to the one that asked for it.
	/// </summary>
	public static class MediatorFactory
	{
		/// <summary>The row of that index of the select screen in front is its caller's choice.</summary>
		public static void ShowSubSelection(int index)
		{
			(UIController.GridScreen as SelectScreenController)?.Select(index);
		}
	}
}
