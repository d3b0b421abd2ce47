using System;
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
        public string Menu { set => _Menu = value; }
        public string Image { set => _Image = value; }
        public Action<PopupItem> CallBack { set => _CallBack = value; }
    }
}
