/*
 * Converts ThemeColor entities to and from theme color messages. ToDataMessage turns an entity
 * into a message for sending, and the ToDatabase overloads build new entities from create or
 * update messages. Each value, including ColorFrom, ColorTo, Color, Font and Image, is copied
 * without conversion.
 */
using EvviVio.Messages.ThemeColor;
using EvviVio.Model.Database;

namespace EvviVio.Domain.Extensions
{
    public static class ThemeColorExtension
    {
        public static ThemeColorDataMessage ToDataMessage(this ThemeColor themeColor) => new ThemeColorDataMessage
        {
            Id = themeColor.Id,
            ServerId = themeColor.ServerId,
            Name = themeColor.Name,
            ColorFrom = themeColor.ColorFrom,
            ColorTo = themeColor.ColorTo,
            Color = themeColor.Color,
            Font = themeColor.Font,
            Image = themeColor.Image,
            IsActive = themeColor.IsActive
        };

        /// <summary>
        /// No Id is assigned, so the new entity keeps its type's default Id. Only the update
        /// overload copies one.
        /// </summary>
        public static ThemeColor ToDatabase(this CreateThemeColorMessage message) => new ThemeColor
        {
            ServerId = message.ServerId,
            Name = message.Name,
            ColorFrom = message.ColorFrom,
            ColorTo = message.ColorTo,
            Color = message.Color,
            Font = message.Font,
            Image = message.Image,
            IsActive = message.IsActive
        };


        /// <summary>
        /// Creates a fresh ThemeColor rather than altering an existing one, so entity members not
        /// listed here keep their defaults.
        /// </summary>
        public static ThemeColor ToDatabase(this UpdateThemeColorMessage message) => new ThemeColor
        {
            Id = message.Id,
            ServerId = message.ServerId,
            Name = message.Name,
            ColorFrom = message.ColorFrom,
            ColorTo = message.ColorTo,
            Color = message.Color,
            Font = message.Font,
            Image = message.Image,
            IsActive = message.IsActive
        };
    }
}
