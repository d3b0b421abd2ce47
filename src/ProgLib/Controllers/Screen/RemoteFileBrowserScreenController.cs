using ProgLib.Controllers.Screen;
using ProgLib.Controls;
using ProgLib.Controllers.Data;
using UIKit;
using EvviVio.Instruments;
using EvviVio.Messages;
using EvviVio.Enumeration;
using ProgLib.Generic;
using EvviVio.Interfaces;
using EvviVio.Model;
using EvviVio.Database;

namespace ProgLib.Controllers.Screen
{
    /// <summary>
    /// File browser for remote storage. StartupDir is write-only and stored for use elsewhere.
    /// </summary>
    public class RemoteFileBrowserScreenController : FileBrowserScreenController
    {
        string startupDir;

        #region Properties
        public string StartupDir
        {set { startupDir = value; }
        }

        #endregion

        public RemoteFileBrowserScreenController()
        {

        }
    }
}
