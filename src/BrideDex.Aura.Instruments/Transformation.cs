using System; using System.Collections.Generic; using System.Linq; using System.Runtime.CompilerServices; using System.Text;

namespace BrideDex.Aura.Instruments
{
    /// <summary>
    /// Static, so it can be neither instantiated nor inherited.
    /// </summary>
    public static class Transformation
    {
    }
}
