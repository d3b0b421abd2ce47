/*
 * Declares Encryption with only a public parameterless constructor and no other members.
 */
using System.Runtime.CompilerServices;

namespace BrideDex.Aura.Instruments
{
    public class Encryption
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Encryption() { }
    }
}
