/*
 * Shows a local file with QuickLook: New expands the given name, builds a preview controller whose
 * data source holds one PreviewItem for that path, and sets it as the content of a popup on
 * tablets or pushes it onto the calling screen's navigation stack on other devices. Each time the
 * preview appears it recolors the navigation bar and makes the back button visible.
 */
using System.Runtime.CompilerServices;
using Foundation;
using QuickLook;
using ProgLib.Generic;
using ProgLib.Enumerations;

namespace ProgLib.Controllers.Screen
{
    public sealed class PreviewScreenController : QLPreviewController
    {
        private string _FileName;

        #region | Constructors |
        [MethodImpl(MethodImplOptions.NoInlining)]
        public PreviewScreenController(string fileName)
        {
            FileName = fileName;
        }
        #endregion

        #region | Properties |
        public string FileName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _FileName = value;
        }
        #endregion

        #region | Overrides |
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void ViewDidAppear(bool animated)
        {
            base.ViewDidAppear(animated);
            NavigationController?.NavigationBar.SetColors(Theme.ContentBackgroundColor);
            NavigationItem.SetHidesBackButton(false, false);
            NavigationController?.NavigationBar.TopItem?.SetHidesBackButton(false, false);
        }
        #endregion

        #region | Public methods |
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void New(string fileName, OrientationScreenController screenController)
        {
            // When the name cannot be expanded, nothing is opened; a file-not-found message is
            // shown only if the caller is a BaseScreenController.
            if (!FilePath.TryExpand(fileName, ref fileName))
            {
                (screenController as BaseScreenController)?.DialogActivity.ShowFileNotFoundMessage();
                return;
            }
            var previewViewController = new PreviewScreenController(fileName) { DataSource = new PreviewDataSource(new PreviewItem(fileName)) };

            if (Device.IsTablet)
                new PopupScreenController(screenController)
                {
                    ContentViewController = previewViewController,
                    PopoverContentSize = Popup.DisplayFile
                };
            else
                screenController.NavigationController.PushViewController(previewViewController, true);
        }
        #endregion
    }

    public class PreviewItem : QLPreviewItem
    {
        #region | Constructors |
        [MethodImpl(MethodImplOptions.NoInlining)]
        public PreviewItem(string fileName)
        {
            FileName = fileName;
        }
        #endregion

        #region | Properties |
        public string FileName { [MethodImpl(MethodImplOptions.NoInlining)] get; }
        /// <summary>
        /// The title is the last path segment, so a/b/report.pdf gives report.pdf; the URL is a
        /// file URL built from the same path.
        /// </summary>
        public override string ItemTitle { [MethodImpl(MethodImplOptions.NoInlining)] get => System.IO.Path.GetFileName(FileName); }
        public override Foundation.NSUrl ItemUrl { [MethodImpl(MethodImplOptions.NoInlining)] get => NSUrl.FromFilename(FileName); }
        #endregion
    }
}
