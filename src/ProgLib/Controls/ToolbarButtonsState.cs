namespace ProgLib.Controls
{
	/// <summary>
	/// The states a screen's toolbar shows its buttons for (Toolbar.GetRightButtonsState).
	/// </summary>
	public enum ToolbarButtonsState
	{
		WebPage
	}
}
