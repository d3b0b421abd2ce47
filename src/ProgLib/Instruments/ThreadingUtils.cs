using System;
using UIKit;

namespace EvviVio.Instruments
{
    public static class ThreadingUtils
    {
        /// <summary>
        /// Runs the action with its argument on the main thread, so that callers on any thread may
        /// touch UIKit through it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void SafeInvokeOnMainThread(Action<object> action, object arg)
        {
            UIApplication.SharedApplication.InvokeOnMainThread(() => action(arg));
        }
    }
}
