using System.ComponentModel;

namespace EvviVio.Enumeration
{
    /// <summary>
    /// The report settings that a report can be sent with.
    /// </summary>
    public enum Setting
    {
        [Description("Send slow")]
        SendSlow
    }
}
