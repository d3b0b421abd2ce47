namespace ProgLib.Controllers.Detail
{
	/// <summary>
	/// Detail screen for filters. Behaviour comes from the base.
	/// </summary>
	public class FilterDetailScreenController : Screen.DetailScreenController
	{
		#region Comment 
		#endregion

	    #region Cell Actions
		#endregion

	    #region Handlers

		#endregion

	    #region Public

		#endregion
	}
}
