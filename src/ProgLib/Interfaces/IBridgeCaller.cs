using System.Runtime.CompilerServices;
using ProgLib.Model;
using ProgLib.Controllers.Screen;

namespace ProgLib.Interfaces
{
    /// <summary>
    /// Receives the request when a bridge call starts and the response when it completes.
    /// </summary>
    public interface IBridgeCaller
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		void RequestStarted(BridgeRequest bridgeRequest);

		[MethodImpl(MethodImplOptions.NoInlining)]
		void RequestCompleted(BridgeResponse bridgeResponse);

		/// <summary>
		/// The screen whose data controller a table bridge request points at the databases in
		/// memory (BridgeRequest.RequestProperties): the caller itself, when it is a screen.
		/// </summary>
		BaseScreenController ScreenController => this as BaseScreenController;
	}
}
