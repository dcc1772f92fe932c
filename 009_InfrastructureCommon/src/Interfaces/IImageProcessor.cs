/*
 * Contract for converting, resizing, validating and editing images held as System.Drawing images,
 * byte arrays or streams, plus building a WPF BitmapImage from a buffer. Each Convert overload
 * reports the converted size in bytes through its out parameter.
 */
using System.Windows.Media.Imaging;
using System.Drawing;
using System.IO;
using System.Drawing.Imaging;

namespace Infrastructure.Common.Interfaces
{
    public interface IImageProcessor
    {
        Image Convert(Image imageSrc, out long convertedImageByteSize);
        Image Convert(Image imageSrc, Size? dstSize, out long convertedImageByteSize);
        Image Convert(Image imageSrc, ImageFormat dstFormat, EncoderParameters encoderParameters, out long convertedImageByteSize);

        byte[] ToByteArray(Image imageSrc, Size? dstSize = null);
        Image ToImage(byte[] byteArray);
        BitmapImage ImageFromBuffer(byte[] bytes);
        bool IsValid(byte[] byteArray);

        /// <summary>
        /// Takes a byte-size ceiling, a compression quality level and a maximum pixel size for the
        /// resulting image.
        /// </summary>
        Image NormalizeImage(Image image, ImageFormat imageFormat, long imageMaxByte, long qualityLevelCompression, Size maxSizeImage);
        bool RotateFlip(RotateFlipType rotation, Stream sourceStream, Stream outputStream);
        Stream GetThumbnail(Stream sourceStream);
        Stream CropImage(Stream modifiedImageStream, double left, double top, double right, double bottom);
    }
}
