using System.ComponentModel;

namespace EvviVio.Enumeration
{
    /// <summary>
    /// The report settings that a report can be sent with, and the folders of the server's work
    /// files (BaseDataController.Settings).
    /// </summary>
    public enum Setting
    {
        [Description("Send slow")]
        SendSlow,
        WpOutput,
        WpCategory,
        WpQuery
    }
}
