using System;

namespace EvviVio.Model.Screens
{
    /// <summary>
    /// The toolbar buttons a bridge screen shows, OR-ed together (BridgeScreenData.ShowButtons).
    /// </summary>
    [Flags]
    public enum ShowButtons
    {
        None = 0,
        View = 1,
        Help = 2,
        Query = 4,
        Add = 8,
        Edit = 16
    }
}
