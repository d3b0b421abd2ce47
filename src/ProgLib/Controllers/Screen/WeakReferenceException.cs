using System;

namespace ProgLib.Controllers.Screen
{
    /// <summary>
    /// Thrown when what a weak reference held is gone.
    /// </summary>
    public class WeakReferenceException : Exception
    {
        public WeakReferenceException(object weakReference) : base(weakReference + " no longer holds its target.")
        {
        }
    }
}
