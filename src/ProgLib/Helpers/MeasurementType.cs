namespace ProgLib.Helpers
{
	/// <summary>
	/// Who measures a text: UIKit, in the font it is drawn in.
	/// </summary>
	public enum MeasurementType
	{
		UiKit
	}
}
