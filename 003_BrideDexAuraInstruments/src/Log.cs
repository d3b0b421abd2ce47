using System;
using System.Runtime.CompilerServices;

namespace BrideDex.Aura.Instruments
{
    /// <summary>
    /// Overloads take either a plain message or an Exception.
    /// </summary>
    public static class Log
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void LogError(string message) { }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void LogError(Exception ex) { }
    }
}
