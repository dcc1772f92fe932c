using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Media.Imaging;
using Pharmacy.DataContract.Common;

namespace Pharmacy.Presentation.Helpers
{
    /// <summary>
    /// Turns a GDI bitmap into a WPF bitmap for display.
    /// </summary>
    public static class BitmapImageConverter
    {
        public static BitmapImage Convert(Bitmap bitmap)
        {
            if (bitmap == null)
            {
                return null;
            }

            using (var stream = new MemoryStream())
            {
                bitmap.Save(stream, ImageFormat.Png);
                return stream.ToArray().GetBitmapImage();
            }
        }
    }
}
