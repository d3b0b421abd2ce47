using ProgLib.Controllers.Data;
using ProgLib.Controllers.Screen;
using EvviVio.Messages;
using EvviVio.Enumeration;
using ProgLib.Generic;
using EvviVio.Instruments;
using ProgLib.Extensions;
using ProgLib.Model;

namespace ProgLib.Controllers.Detail
{
    public class PreferencesDetailScreenController : Screen.DetailScreenController
    {
        #region Handlers

        /// <summary>
        /// Each theme handler saves the settings at once, so a choice persists even without
        /// pressing Save.
        /// </summary>
        void BarThemeSelected(object theme)
        {
            ProgSettings.Instance.AppTheme = Constants.StringToReference<ProgTheme>((string)theme);
            ProgSettings.Save();
        }

        void ImageThemeSelected (object theme)
		{
            ProgSettings.Instance.ImageTheme = (string)theme;
			ProgSettings.Save ();
		}

        void TilesThemeSelected(object theme)
        {
            ProgSettings.Instance.TilesTheme = (string)theme;
            ProgSettings.Save();
        }
        #endregion




        #region Public

        public override void Save()
        {
            // The base save runs first, then the settings are written.
            base.Save();
            ProgSettings.Save();
        }
        #endregion
    }
}
