namespace EvviVio.Messages.ThemeColor
{
    /// <summary>
    /// Asks for a theme colour to be created; the store gives it its Id.
    /// </summary>
    public class CreateThemeColorMessage
    {
        public int ServerId { get; set; }
        public string Name { get; set; }
        public string ColorFrom { get; set; }
        public string ColorTo { get; set; }
        public string Color { get; set; }
        public string Font { get; set; }
        public string Image { get; set; }
        public bool IsActive { get; set; }
    }

    /// <summary>
    /// Asks for the theme colour with this Id to be updated.
    /// </summary>
    public class UpdateThemeColorMessage : CreateThemeColorMessage
    {
        public int Id { get; set; }
    }

    /// <summary>
    /// The stored state of a theme colour.
    /// </summary>
    public class ThemeColorDataMessage : CreateThemeColorMessage
    {
        public int Id { get; set; }
    }
}
