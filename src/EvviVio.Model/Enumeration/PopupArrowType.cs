namespace EvviVio.Enumeration
{
    /// <summary>
    /// The side of a popup that points at what it was shown from.
    /// </summary>
    public enum PopupArrowType
    {
        Top,
        Left,
        Right,
        Bottom
    }
}
