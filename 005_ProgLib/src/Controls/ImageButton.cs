using UIKit;
using Foundation;
using System.Runtime.CompilerServices;

namespace ProgLib.Controls
{
    /// <summary>
    /// UIButton whose image is set by name; the folder defaults to "Metro". Data is write-only.
    /// </summary>
    public sealed class ImageButton : UIButton
    {
		[MethodImpl(MethodImplOptions.NoInlining)]
        public void SetButtonImage(string image, string folder = "Metro")
        {
			
        }

        public object Data { [MethodImpl(MethodImplOptions.NoInlining)] set { } }
        
    }
}
