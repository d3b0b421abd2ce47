/*
 * Serves QuickLook a fixed array of preview items, reporting its length as the count and returning
 * the item at each asked position.
 */
using QuickLook;

namespace ProgLib.Controllers.Screen
{
    /// <summary>
    /// The items a preview screen shows, in order.
    /// </summary>
    public class PreviewDataSource : QLPreviewControllerDataSource
    {
        private readonly QLPreviewItem[] items;

        public PreviewDataSource(params QLPreviewItem[] items)
        {
            this.items = items;
        }

        public override nint PreviewItemCount(QLPreviewController controller) => items.Length;

        /// <summary>
        /// An index past the array's end throws IndexOutOfRangeException.
        /// </summary>
        public override QLPreviewItem GetPreviewItem(QLPreviewController controller, nint index) => items[(int)index];
    }
}
