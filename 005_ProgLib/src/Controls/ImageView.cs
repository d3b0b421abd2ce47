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
                    WebClient webClient = new WebClient();
                    webClient.DownloadDataCompleted += (s, e) =>
                    {
                        webClient.Dispose();
                        // Failure or cancellation leaves the current image unchanged.
                        if (e.Error != null || e.Cancelled)
                        {
                            return;
                        }

                        // UIKit requires image assignment on the main thread.
                        ThreadingUtils.SafeInvokeOnMainThread((arg) =>
                        {
                            this.Image = UIKit.UIImage.LoadFromData(NSData.FromArray(e.Result));
                        }, this);

                    };
                    // The value's ToString must give an absolute address; a null value or
                    // malformed address throws here, once the client is let go.
                    try
                    {
                        webClient.DownloadDataAsync(new Uri(value.ToString()));
                    }
                    catch
                    {
                        webClient.Dispose();
                        throw;
                    }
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
                // Null or empty names fall back to, e.g., "Metro/image-missing.png".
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
