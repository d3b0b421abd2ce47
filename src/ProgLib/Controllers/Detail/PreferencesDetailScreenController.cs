using System;
using System.Linq;
using EvviVio.Enumeration;
using ProgLib.Enumeration;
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

        /// <summary>
        /// The bar, image and tiles theme fields take their theme handler: a tap on the bar theme
        /// offers the app's themes and hands it the one chosen, a tap on another hands it the
        /// theme the field holds.
        /// </summary>
        public override void LoadData(object data)
        {
            base.LoadData(data);
            foreach (var (name, handler) in new (string, Action<object>)[] { ("BarTheme", BarThemeSelected), ("ImageTheme", ImageThemeSelected), ("TilesTheme", TilesThemeSelected) })
            {
                var field = EntryFields.Find(f => f.ModelField == name);
                field.EntryFieldType = EntryFieldType.Combo;
                field.SelectAction = handler;
            }
            EntryFields.Find(f => f.ModelField == "BarTheme").SelectList = Enum.GetNames<ProgTheme>().Cast<object>().ToList();
        }

        public override void Save()
        {
            // The base save runs first, then the settings are written.
            base.Save();
            ProgSettings.Save();
        }
        #endregion
    }
}
