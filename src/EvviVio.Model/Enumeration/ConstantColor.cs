namespace EvviVio.Enumeration
{
    /// <summary>
    /// The places in the colour palette, each the colour of one part of the screens.
    /// </summary>
    public enum ConstantColor
    {
        TableCellText
    }
}
