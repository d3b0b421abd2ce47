namespace EvviVio.Model.Gui
{
    /// <summary>
    /// An image by its file name; it stands for that name where a name is wanted.
    /// </summary>
    public class ImageAdapter
    {
        public string Image { get; set; }

        public static implicit operator string(ImageAdapter imageAdapter) => imageAdapter?.Image;
    }
}
