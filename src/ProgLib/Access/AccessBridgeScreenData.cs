/*
 * Screen data for the Access screens: a BridgeScreenData subclass with an empty constructor and no
 * members of its own.
 */
using EvviVio.Model.Screens;
using System.Runtime.CompilerServices;

namespace ProgLib.Access
{
	public class AccessBridgeScreenData : BridgeScreenData
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public AccessBridgeScreenData()
		{
            
		}
	}
}
