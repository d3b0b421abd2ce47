/*
 * Image view that shows a picture either downloaded from the address passed as Data or loaded from
 * the app bundle. Setting Data hands the work to ThreadingUtils.SafeInvokeOnMainThread, which
 * starts an asynchronous WebClient download. On success, the bytes are decoded and Image is set
 * through the same helper. A failed or cancelled download leaves the current image unchanged.
 */
using System;
using EvviVio.Instruments;
using System.Net;
using Foundation;

#nullable enable
namespace ProgLib.Controls
{
    public sealed class ImageView : UIKit.UIImageView
    {
        public object Data
        {
            set
            {
                ThreadingUtils.SafeInvokeOnMainThread((arg) =>
                {
                    // The value's ToString must give an absolute address; a null value or
                    // malformed address throws here, before a client is made.
                    var address = new Uri(value.ToString());
                    WebClient webClient = new WebClient();
                    webClient.DownloadDataCompleted += (s, e) =>
                    {
                        // The client is disposed on completion, whether or not the download
                        // succeeded.
                        webClient.Dispose();
                        if (e.Error != null || e.Cancelled)
                        {
                            return;
                        }

                        ThreadingUtils.SafeInvokeOnMainThread((arg) =>
                        {
                            this.Image = UIKit.UIImage.LoadFromData(NSData.FromArray(e.Result));
                        }, this);

                    };
                    webClient.DownloadDataAsync(address);
                }, this);
            }
        }

        public void SetImage(string? image, string folder = "Metro")
        {
            BeforeSetImage();

            if (!string.IsNullOrEmpty(image))
            {
                this.Image = UIKit.UIImage.FromBundle(folder + "/" + image);
            }
            else
            {
                // A null or empty name falls back to the folder's placeholder, e.g.
                // "Metro/image-missing.png".
                this.Image = UIKit.UIImage.FromBundle(folder + "/" + "image-missing.png");
            }
        }
        private void BeforeSetImage()
        {
            // Images are tinted in the theme's image colour.
            this.TintColor = ProgLibApplication.CurrentApplication.ImageColor;
        }
    }
}
