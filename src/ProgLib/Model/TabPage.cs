using System;
using System.Runtime.CompilerServices;
using ProgLib.Controllers.Screen;

namespace ProgLib.Model
{
    /// <summary>
    /// Tab entry with title, key and its tab screen controller, and the tab's button, kind, place
    /// and the type its screen is made of.
    /// </summary>
    public class TabPage
    {

        string title, key;
        TabScreenController tabScreenController;

        /// <summary>
        /// Until it is renamed, a tab is called what its button says.
        /// </summary>
        public string Title
        {
            get => title ?? TabButton?.Title;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                title = value;
            }
        }

        public string Key
        {
            get => key;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                key = value;
            }

        }

        public TabScreenController TabScreenController
        {
            get => tabScreenController;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                tabScreenController = value;
            }

        }

        public TabScreenController ScreenController
        {
            get => TabScreenController;
            set => TabScreenController = value;
        }

        public string Caption => Title;

        public string UniqueId => Key;

        public TabButton TabButton { get; set; }

        public string TabPageType { get; set; }

        /// <summary>The tab's place among the tabs.</summary>
        public int Index { get; set; }

        public Type ScreenControllerType { get; set; }
    }
}
