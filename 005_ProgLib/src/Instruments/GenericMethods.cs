using System;
using BrideDex.Bridge.Expression;
using EvviVio.Model.Gui;
using EvviVio.Interfaces.Gui;
using EvviVio.Interfaces;
using EvviVio.Messages;
using EvviVio.Domain.Utils;
using System.Dynamic;
using Newtonsoft.Json;
using System.Runtime.CompilerServices;
using ProgLib.Controllers.Data;
using Syncfusion.SfBusyIndicator.iOS;
using EvviVio.Controllers.Data;
using EvviVio.Model.Database;
using EvviVio.Database.Types;
using EvviVio.Controllers.Filters;
using EvviVio.Enumeration;
using EvviVio.Model.Translation;
using UIKit;
using EvviVio.Instruments;
using ProgLib.Controllers.Rest;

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
		}
	}
}
