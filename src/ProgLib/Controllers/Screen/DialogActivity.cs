using EvviVio.Messages;
using ProgLib.Instruments;

namespace ProgLib.Controllers.Screen
{
    /// <summary>
    /// The messages a screen shows about what it was asked to do.
    /// </summary>
    public class DialogActivity
    {
        public void ShowFileNotFoundMessage()
        {
            MessageHelper.ShowMessage(Resources.fileNotFound, true);
        }
    }
}
