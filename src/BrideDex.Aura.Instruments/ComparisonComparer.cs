/*
 * Adapts a Comparison<T> delegate to Comparer<T>, so a lambda can be passed wherever a comparer
 * object is expected; Compare hands each pair unchanged to the stored delegate.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace BrideDex.Aura.Instruments
{
    public class ComparisonComparer<T> : Comparer<T>
    {
        private readonly System.Comparison<T> compareFunction;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ComparisonComparer(System.Comparison<T> comparison)
        {
            // A null comparison is accepted without error and leaves compareFunction unset.
            if (comparison is null)
            {
                return;
            }

            this.compareFunction = comparison;
        }

        public override int Compare(T x, T y)
        {
            return compareFunction(x, y);
        }
    }
}
