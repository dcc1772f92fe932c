/*
 * Decodes a byte array into a WPF BitmapImage, returning null when the array is null or when
 * decoding throws.
 */
using System.IO;
using System.Windows.Media.Imaging;

namespace Pharmacy.DataContract.Common
{
    public static class ByteArrayExtensions
    {
        public static BitmapImage GetBitmapImage(this byte[] bytes)
        {
            if (bytes == null)
                return null;

            try
            {
                using (var m = new MemoryStream(bytes))
                {
                    var bi = new BitmapImage();
                    bi.BeginInit();
                    bi.StreamSource = m;
                    // OnLoad makes EndInit read the whole stream at once, so the image stays
                    // usable after the using block disposes the stream.
                    bi.CacheOption = BitmapCacheOption.OnLoad;
                    bi.EndInit();
                    return bi;
                }
            }
            catch
            {
                return null;
            }
        }
    }
}
