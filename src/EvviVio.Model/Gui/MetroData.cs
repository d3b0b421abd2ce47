/*
 * Holds either a menu entry, made of a menu text and an image, or a data object. Each constructor
 * sets one kind and nulls the other.
 */
namespace EvviVio.Model.Gui
{
    public class MetroData
    {
        private string _Menu;
        private string _Image;
        private object _Data;
        public MetroData(string menu, string image) { _Menu = menu; _Image = image; _Data = null; }
        public MetroData(object data) { _Menu = null; _Image = null; _Data = data; }
        /// <summary>
        /// These setters change one field without clearing the other kind, so a menu and data can
        /// both end up set.
        /// </summary>
        public string Menu { set => _Menu = value; }
        public string Image { set => _Image = value; }
        public object Data { set => _Data = value; }
    }
}
