using Syncfusion.SfBusyIndicator.iOS;

namespace ProgLib.Controllers.Screen
{
    /// <summary>
    /// The screen's busy indicator as its progress display: the text it shows.
    /// </summary>
    public class ProgressHud
    {
        private readonly SFBusyIndicator indicator;

        public ProgressHud(SFBusyIndicator indicator)
        {
            this.indicator = indicator;
        }

        public string StatusText
        {
            get => indicator.Title;
            set => indicator.Title = value;
        }
    }
}
