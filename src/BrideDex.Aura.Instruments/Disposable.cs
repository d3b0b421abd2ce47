/*
 * Base class for the dispose pattern. The public Dispose runs the private Dispose(true), which
 * calls the DisposeManagedResources and DisposeUnmanagedResources hooks that subclasses override.
 * It then sets Disposed, so any later call does nothing.
 */
using System;
using System.Runtime.CompilerServices;

namespace BrideDex.Aura.Instruments
{
    public abstract class Disposable : IDisposable
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected Disposable() { }

        public bool Disposed { [MethodImpl(MethodImplOptions.NoInlining)] private set; get; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void DisposeManagedResources() { }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void DisposeUnmanagedResources() { }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Dispose(bool disposing)
        {
            if (Disposed)
            {
                return;
            }
            // Dispose(bool) is called only from Dispose(), always with true, so the managed hook
            // always runs.
            if (disposing)
            {
                DisposeManagedResources();
            }
            DisposeUnmanagedResources();
            Disposed = true;
        }
    }
}
