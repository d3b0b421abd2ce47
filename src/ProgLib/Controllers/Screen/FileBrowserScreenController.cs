using System;
using System.IO;
using System.Linq;
using Foundation;
using UIKit;
using EvviVio.Enumeration;
using ProgLib.Generic;
using ProgLib.Instruments;

namespace ProgLib.Controllers.Screen
{
    [Register("FileBrowserScreenController")]
    public partial class FileBrowserScreenController : GridScreenController
    {
        public FileBrowserScreenController() : base("FileBrowserScreenController", null)
        {
        }

        /// <summary>
        /// The screen the browser is opened from, the name the file starts with, and what the file
        /// named is handed to.
        /// </summary>
        public OrientationScreenController CallingScreenController { get; set; }

        public string FileName { set => txtFileName.Text = value; }

        public Action<EvviVio.Model.Gui.FileInfo> OpenSave { get; set; }

        public override UILabel LabelPager => labelPager;
        public override NSLayoutConstraint LabelWidthConstraint => labelWidthConstraint;
        public override UISearchBar SearchBar => searchBar;
        public override UIView MainView => mainView;

        public override void ApplyTheme()
        {
            // The grid's parent view is unhidden before the base theme rebuilds the grid.
            GridView.Superview.Hidden = false;
            base.ApplyTheme();
        }

        public override void InitProperties()
        {
            base.InitProperties();

            SetupSearchBar();
           
            buttonSave.TouchUpInside += ButtonSave_Click;
        }

        private void ButtonSave_Click(object? sender, EventArgs e)
        {
            // Strips quote, angle brackets, pipe, NUL, control characters 1 to 31, colon,
            // asterisk, question mark and both slashes, then appends ".html". For example, "a/b:c"
            // becomes "abc.html".
            char[] invalidFileNameChars = new char[]{ '\"', '<', '>', '|', '\0', 
                (Char)1, (Char)2, (Char)3, (Char)4, (Char)5, (Char)6, (Char)7, (Char)8, (Char)9, 
                (Char)10, (Char)11, (Char)12, (Char)13, (Char)14, (Char)15, (Char)16, (Char)17, 
                (Char)18, (Char)19, (Char)20, (Char)21, (Char)22, (Char)23, (Char)24, (Char)25, 
                (Char)26, (Char)27, (Char)28, (Char)29, (Char)30, (Char)31, ':', '*', '?', '\\', '/' };
            // A null name saves nothing, but the dialog is dismissed either way, first, so that what
            // the file is handed to runs on the screen below. If every character is stripped, the
            // file name is just ".html".
            ((PopupScreenController)ParentViewController).DismissPopover();

            if (txtFileName.Text is not null)
                    OpenSave(new EvviVio.Model.Gui.FileInfo
                    {
                        LocalFileName = Path.Combine(FileManager.HomeDirectory.FullName,
                             new string(txtFileName.Text.Where(c => !invalidFileNameChars.Contains(c)).ToArray())) + ".html",
                        OpenTarget = OpenTarget.Internal,
                        ScreenMode = ScreenMode.Detail
                    });
        }



    }
}
