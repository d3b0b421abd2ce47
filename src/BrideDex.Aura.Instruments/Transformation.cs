/*
 * Declares the static class Transformation, which has no members.
 */
namespace BrideDex.Aura.Instruments
{
    public static class Transformation
    {
    }
}
