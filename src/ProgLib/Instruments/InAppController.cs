/*
 * Declares a class with no members, so instances carry no state.
 */
using Foundation;
using ProgLib;

namespace ProgLib.Instruments
{
    public class InAppController
    {
    }
}
