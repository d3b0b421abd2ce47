/*
 * File browser screen variant that stores a startup directory given through a write-only property.
 */
namespace ProgLib.Controllers.Screen
{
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
