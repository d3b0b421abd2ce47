namespace EvviVio.Enumeration
{
    /// <summary>
    /// The kind of input an entry field shows.
    /// </summary>
    public enum EntryFieldType
    {
        Text,
        Memo,
        CheckBox,
        Combo,
        ColorPicker
    }
}
