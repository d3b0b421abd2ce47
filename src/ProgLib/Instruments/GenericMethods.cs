using System;

namespace ProgLib.Instruments
{
    public static class GenericMethods
    {
		/// <summary>
		/// NoInlining keeps this method as its own frame, so it always appears in stack traces
		/// taken while the action runs.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void ExecuteSafe(Action action)
		{
			// A failure is shown to the user instead of ending the app.
			try
			{
				action();
			}
			catch (Exception ex)
			{
				MessageHelper.ShowException(ex);
			}
		}
	}
}
