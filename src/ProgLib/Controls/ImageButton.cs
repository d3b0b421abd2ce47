using System;
using System.Net;
using EvviVio.Instruments;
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
			SetImage(UIImage.FromBundle(folder + "/" + image), UIControlState.Normal);
        }

        /// <summary>
        /// As ImageView.Data: the value's text is the image's address, and the downloaded image
        /// becomes the button's; a failed download leaves it as it is.
        /// </summary>
        public object Data
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                var address = new Uri(value.ToString());
                WebClient webClient = new WebClient();
                webClient.DownloadDataCompleted += (s, e) =>
                {
                    webClient.Dispose();
                    if (e.Error == null && !e.Cancelled)
                        ThreadingUtils.SafeInvokeOnMainThread(arg => SetImage(UIImage.LoadFromData(NSData.FromArray(e.Result)), UIControlState.Normal), this);
                };
                webClient.DownloadDataAsync(address);
            }
        }
        
    }
}
