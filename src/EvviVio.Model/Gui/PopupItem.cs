using System;
using EvviVio.Enumeration;
namespace EvviVio.Model.Gui
{
    public class PopupItem
    {
        private string _Menu;
        private string _Image;
        /// <summary>
        /// The handler receives the item that was chosen, so one handler can serve several items.
        /// </summary>
        private Action<PopupItem> _CallBack;
        /// <summary>
        /// An item is shown unless it is hidden; a separator is a line between items.
        /// </summary>
        private MenuType _MenuType;
        private bool _Visible = true;
        public string Menu { get => _Menu; set => _Menu = value; }
        public string Image { set => _Image = value; }
        public Action<PopupItem> CallBack { get => _CallBack; set => _CallBack = value; }
        public Action<PopupItem> Action { get => _CallBack; set => _CallBack = value; }
        public MenuType MenuType { get => _MenuType; set => _MenuType = value; }
        public bool Visible { get => _Visible; set => _Visible = value; }
        /// <summary>
        /// A disabled item is shown but does not do its work.
        /// </summary>
        public bool IsEnabled { get; set; } = true;
    }
}
