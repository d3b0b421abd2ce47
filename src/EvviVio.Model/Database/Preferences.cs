/*
 * Stores display and behaviour preferences as a SQLite row: background, theme names with hex
 * variants, tile and row counts, and switches such as debug, SSL validation, status bar, button
 * border and the bridge server. It inherits every FormField column and overrides Id, keeping it
 * the auto-incremented primary key.
 */
using SQLite;

namespace EvviVio.Model.Database
{
    public class Preferences : FormField
    {
        [PrimaryKey, AutoIncrement]
        public override int Id { get; set; }
        public string BackGround { get; set; }
        public string Theme { get; set; }
        public int Tiles { get; set; }
        public int Rows { get; set; }
        public bool Debug { get; set; }
        public bool SslValidation { get; set; }
        public bool StatusBar { get; set; }
        public string BarTheme { get; set; }
        public string ImageTheme { get; set; }
        public string TilesTheme { get; set; }
        public string BarThemeHex { get; set; }
        public string ImageThemeHex { get; set; }
        public string TilesThemeHex { get; set; }
        public bool ButtonBorder { get; set; }
        public bool DisableBridgeServer { get; set; }
        /// <summary>
        /// Each nullable color id sits beside a ThemeColor property; a null id means no color id
        /// has been stored.
        /// </summary>
        public int? BackgroundColorId { get; set; }
        public ThemeColor BackgroundColor { get; set; }
        public int? ItemsColorId { get; set; }
        public ThemeColor ItemsColor { get; set; }
        /// <summary>
        /// Read by ProgLibApplication.PackageName, which falls back to its default when empty.
        /// </summary>
        public string PackageName { get; set; }
    }
}
