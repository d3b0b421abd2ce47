namespace EvviVio.Interfaces
{
	/// <summary>
	/// Shows that work goes on, and hides it again when the work is done.
	/// </summary>
	public interface IProgressActivity
	{
		void ShowProgressDialog();

		void HideProgressDialog();

		/// <summary>The text shown with the progress.</summary>
		string StatusText { set; }
	}
}
