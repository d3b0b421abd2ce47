namespace EvviVio.Constants
{
    /// <summary>
    /// The detail screen's layout: whether its navigation bar and toolbar are hidden, where the
    /// toolbar sits (empty: at the top), and its heights.
    /// </summary>
    public static class IOSConstants
    {
        public static class NavBar
        {
            public const bool Hidden = false;
        }

        public static class Toolbar
        {
            public const bool Hidden = false;
            public const string Align = "";
        }

        public static class ToolBar
        {
            public const double ToolbarHeight = 44;
        }

        public static class MainView
        {
            public const double MainViewHeight = 1024;
        }

        public static class TableView
        {
            public const double AlphaMax = 1;
        }
    }
}
