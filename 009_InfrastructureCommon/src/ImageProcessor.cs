using System.IO;
using System;
using System.Windows.Media.Imaging;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Drawing.Drawing2D;
using Infrastructure.Common.Interfaces;

namespace Infrastructure.Common
{
    /// <summary>
    /// Permet de convertir des images dans d'autre format. Peut traiter les images soit
    /// à partir d'un fichier, soit à partir d'un tableau de bytes (cas utilisé pour obtenir l'image
    /// depuis la base de données.)
    /// La classe peut être utilisé dans les services même si la plateforme ne supporte pas Stockage en cache.
    /// </summary>
    public class ImageProcessor : IImageProcessor
    {
        #region Properties & Fields.

        private static MemoryStream ImageBuffer = new MemoryStream(new byte[10485760]); // 10 MB buffer

        /// <summary>
        /// This is the bounding box for thumbnails. Resize keeps the ratio inside it.
        /// </summary>
        public static readonly System.Drawing.Size SizeThumbnail = new System.Drawing.Size(128, 128);
        #endregion

        #region Public Methods

        /// <summary>
        /// Qualité: moyenne. Pour JPEG, la qualité se gère uniquement à la compression
        /// </summary>
        /// <param name="imageSrc">image src</param>
        /// <returns>image converted</returns>
        public Image Convert(Image imageSrc, out long convertedImageByteSize)
        {
            return this.Convert(imageSrc, null, out convertedImageByteSize);
        }

        public Image Convert(Image imageSrc, Size? dstSize, out long convertedImageByteSize)
        {
            MemoryStream ms = this.ConvertToMemoryStream(imageSrc, dstSize, true);
            // The reported size is the full encoded length of the stream, which is the number of
            // bytes that would be stored.
            convertedImageByteSize = ms.ToArray().Length;
            // GDI+ needs the source stream to stay open for the whole life of the returned Image,
            // so the stream is not disposed here.
            return Image.FromStream(ms);
        }

        public Image Convert(Image imageSrc, ImageFormat dstFormat, EncoderParameters encoderParameters, out long convertedImageByteSize)
        {
            var ms = this.ConvertToMemoryStream(imageSrc, this.GetEncoder(dstFormat), encoderParameters, null, true);
            convertedImageByteSize = ms.ToArray().Length;
            return Image.FromStream(ms);
        }

        public byte[] ToByteArray(Image imageSrc, Size? dstSize = null)
        {
            using (MemoryStream memoryStreamModifiedImage = this.ConvertToMemoryStream(imageSrc, dstSize, true))
            {
                return memoryStreamModifiedImage.ToArray();
            }
        }

        public Image ToImage(byte[] byteArray)
        {
            // The stream stays open for the same reason. The Image reads from it lazily.
            return Image.FromStream(new MemoryStream(byteArray));
        }

        public BitmapImage ImageFromBuffer(Byte[] bytes)
        {
            using (MemoryStream memoryStreamModifiedImage = new MemoryStream(bytes))
            {
                memoryStreamModifiedImage.Position = 0;
                BitmapImage bitmapImage = new BitmapImage();
                bitmapImage.BeginInit();
                // Embedded color profiles are ignored, so the pixels are shown without
                // colour-management conversion.
                bitmapImage.CreateOptions = BitmapCreateOptions.IgnoreColorProfile;
                // OnLoad decodes the whole image during EndInit. That lets the stream be disposed
                // when the using block ends.
                bitmapImage.CacheOption = BitmapCacheOption.OnLoad;
                bitmapImage.StreamSource = memoryStreamModifiedImage;
                bitmapImage.EndInit();
                // Freezing makes the bitmap read-only and usable from threads other than the one
                // that created it.
                bitmapImage.Freeze();

                return bitmapImage;
            }
        }

        /// <summary>
        /// Any exception while decoding counts as invalid. No format or size check is made beyond
        /// what GDI+ accepts.
        /// </summary>
        public bool IsValid(byte[] byteArray)
        {
            try
            {
                this.ToImage(byteArray);
            }
            catch
            {
                return false;
            }
            return true;
        }

        public Image NormalizeImage(Image image, ImageFormat imageFormat, long imageMaxByte, long qualityLevelCompression, Size maxSizeImage)
        {
            long imageByte;
            Image newImage = this.Convert(image, out imageByte);

            // This is the first fallback. It runs only when the re-encoded size is over the limit.
            // The image is then shrunk to fit within maxSizeImage.
            if (imageByte > imageMaxByte)
            {
                // Each side is capped at the original image size, so this step never enlarges. A
                // 600x400 image with a 1024x768 limit gets a 600x400 box.
                newImage = this.Convert(newImage, new Size(Math.Min(maxSizeImage.Width, image.Width), Math.Min(maxSizeImage.Height, image.Height)), out imageByte);

                // This is the last fallback. It runs when shrinking was not enough. It forces JPEG
                // at the given quality, whatever imageFormat was passed in.
                if (imageByte > imageMaxByte)
                {
                    EncoderParameters encodeParameters = new EncoderParameters(1);
                    encodeParameters.Param[0] = new EncoderParameter(Encoder.Quality, qualityLevelCompression);
                    newImage = this.Convert(newImage, ImageFormat.Jpeg, encodeParameters, out imageByte);
                }
            }

            // The result can still be larger than imageMaxByte. No check is made after the JPEG
            // step.
            return newImage;
        }

        public bool RotateFlip(RotateFlipType rotation, Stream sourceStream, Stream outputStream)
        {
            // Every failure, including an unreadable source or a failed save, is reported as false
            // instead of being thrown.
            try
            {
                using (System.Drawing.Image img = Image.FromStream(sourceStream))
                {
                    // The encoder is picked from the source format, so the output stays in the
                    // input's format.
                    ImageCodecInfo imageEncoder = this.GetEncoder(ImageProcessor.GetImageFormat(img));
                    img.RotateFlip(rotation);
                    using (EncoderParameters encodeParameters = new EncoderParameters(1))
                    {
                        // Quality 100 limits loss when a JPEG is re-encoded after rotation.
                        encodeParameters.Param[0] = new EncoderParameter(Encoder.Quality, 100L);
                        img.Save(outputStream, imageEncoder, encodeParameters);
                        return true;
                    }
                }
            }
            catch
            {
                return false;
            }

        }

        public Stream GetThumbnail(Stream sourceStream)
        {
            Image image = Image.FromStream(sourceStream);
            // The image is scaled to fit within 128x128 with its aspect ratio kept, so only one
            // side may reach 128.
            return new MemoryStream(this.ToByteArray(image, ImageProcessor.SizeThumbnail));
        }

        public Stream CropImage(Stream modifiedImageStream, double left, double top, double right, double bottom)
        {
            MemoryStream memoryStreamModifiedImage = new MemoryStream();
            using (Image sourceImage = System.Drawing.Image.FromStream(modifiedImageStream))
            {
                ImageCodecInfo imageEncoder = this.GetEncoder(ImageProcessor.GetImageFormat(sourceImage));
                // left, right, top and bottom are margins in pixels trimmed from each edge. An
                // 800-pixel-wide image with left 10 and right 20 gives 770. The fractional parts
                // are truncated.
                int width = (int)(sourceImage.Width - (left + right));
                int height = (int)(sourceImage.Height - (top + bottom));

                // The margins must leave a positive width and height, or the Bitmap constructor
                // throws.
                using (Bitmap b = new Bitmap(width, height))
                {
                    // Copying the resolution keeps the DPI metadata of the cropped result the same
                    // as the source.
                    b.SetResolution(sourceImage.HorizontalResolution, sourceImage.VerticalResolution);

                    using (Graphics g = Graphics.FromImage(b))
                    {
                        g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                        g.SmoothingMode = SmoothingMode.HighQuality;
                        g.PixelOffsetMode = PixelOffsetMode.HighQuality;
                        g.CompositingQuality = CompositingQuality.HighQuality;
                        g.DrawImage(sourceImage, 0, 0, width, height);
                        // The source rectangle starts at (left, top), so this copies the kept
                        // region at its original scale.
                        g.DrawImage(sourceImage, new System.Drawing.Rectangle(0, 0, width, height),
                                     (int)left, (int)top, width, height, System.Drawing.GraphicsUnit.Pixel);

                        using (EncoderParameters encodeParameters = new EncoderParameters(1))
                        {
                            encodeParameters.Param[0] = new EncoderParameter(Encoder.Quality, 100L);
                            b.Save(memoryStreamModifiedImage, imageEncoder, encodeParameters);
                        }
                    }
                }
            };
            // Save leaves the stream positioned at its end, so a reader must rewind it before
            // reading.
            return memoryStreamModifiedImage;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Any format not matched below is reported as Wmf.
        /// </summary>
        public static ImageFormat GetImageFormat(System.Drawing.Image image)
        {
            if (image.RawFormat.Equals(System.Drawing.Imaging.ImageFormat.Jpeg))
                return System.Drawing.Imaging.ImageFormat.Jpeg;
            if (image.RawFormat.Equals(System.Drawing.Imaging.ImageFormat.Bmp))
                return System.Drawing.Imaging.ImageFormat.Bmp;
            if (image.RawFormat.Equals(System.Drawing.Imaging.ImageFormat.Png))
                return System.Drawing.Imaging.ImageFormat.Png;
            if (image.RawFormat.Equals(System.Drawing.Imaging.ImageFormat.Emf))
                return System.Drawing.Imaging.ImageFormat.Emf;
            else if (image.RawFormat.Equals(System.Drawing.Imaging.ImageFormat.Exif))
                return System.Drawing.Imaging.ImageFormat.Exif;
            else if (image.RawFormat.Equals(System.Drawing.Imaging.ImageFormat.Gif))
                return System.Drawing.Imaging.ImageFormat.Gif;
            else if (image.RawFormat.Equals(System.Drawing.Imaging.ImageFormat.Icon))
                return System.Drawing.Imaging.ImageFormat.Icon;
            else if (image.RawFormat.Equals(System.Drawing.Imaging.ImageFormat.MemoryBmp))
                return System.Drawing.Imaging.ImageFormat.MemoryBmp;
            else if (image.RawFormat.Equals(System.Drawing.Imaging.ImageFormat.Tiff))
                return System.Drawing.Imaging.ImageFormat.Tiff;
            else
                return System.Drawing.Imaging.ImageFormat.Wmf;
        }

        /// <summary>
        /// Hybride établi à partir de plusieurs essais.
        /// </summary>
        /// <param name="imageSrc">Image source</param>
        /// <param name="dstSize">Taille finale</param>
        /// <param name="keepRatio">Permet de forcer les ratio même si l'utilisateur n'a pas défini le paramètre.</param>
        /// <returns>Image converti</returns>
        private MemoryStream ConvertToMemoryStream(Image imageSrc, System.Drawing.Size? dstSize, bool keepRatio)
        {
            Image imageResize = this.Resize(imageSrc, dstSize, keepRatio);
            MemoryStream memoryStreamModifiedImage = new MemoryStream();
            // The output format is chosen from the source image's pixel format, not from the
            // resized bitmap's.
            ImageFormat imageFormat = ImageProcessor.GetOptimizedImageFormat(imageSrc);
            imageResize.Save(memoryStreamModifiedImage, imageFormat);
            return memoryStreamModifiedImage;
        }

        /// <summary>
        /// Hybride établi à partir de plusieurs essais.
        /// </summary>
        /// <param name="imageSrc">Image source</param>
        /// <param name="dstSize">Taille finale</param>
        /// <param name="keepRatio">Permet de forcer les ratio même si l'utilisateur n'a pas défini le paramètre.</param>
        /// <returns>Image converti</returns>
        private MemoryStream ConvertToMemoryStream(Image imageSrc, ImageCodecInfo imageCodecInfo, EncoderParameters encoderParameters, Size? dstSize, bool keepRatio)
        {
            Image imageResize = this.Resize(imageSrc, dstSize, keepRatio);
            using (ReferenceEquals(imageResize, imageSrc) ? null : imageResize)
            {
                MemoryStream memoryStreamModifiedImage = new MemoryStream();
                imageResize.Save(memoryStreamModifiedImage, imageCodecInfo, encoderParameters);
                return memoryStreamModifiedImage;
            }
        }

        //http://www.switchonthecode.com/tutorials/csharp-tutorial-image-editing-saving-resizing-and-creating-thumbnails
        private Image Resize(Image imgToResize, Size? size, bool keepRatio)
        {
            // With no target size the source instance itself is returned, not a copy, so the
            // caller gets the very object it passed in.
            if (size == null) return imgToResize;//Just a fail safe

            int sourceWidth = size.Value.Width;
            int sourceHeight = size.Value.Height;

            //Optimisation du ratio
            if (keepRatio)
            {
                // The scale is the smaller of the two ratios so the result fits inside the
                // requested box on both sides. For example, 1000x500 into 128x128 gives 0.128 and
                // 0.256, so 0.128 is kept and the result is 128x64.
                float nPercentW = (((float)sourceWidth) / ((float)imgToResize.Width));
                float nPercentH = (((float)sourceHeight) / ((float)imgToResize.Height));

                float nPercent;
                if (nPercentH < nPercentW)
                    nPercent = nPercentH;
                else
                    nPercent = nPercentW;

                // The cast to int truncates, so each side can come out one pixel short of the
                // exact product, and never larger.
                sourceWidth = (int)(imgToResize.Width * nPercent);
                sourceHeight = (int)(imgToResize.Height * nPercent);
            }

            // A new Bitmap is created at the computed size, so its pixel format is the default one
            // and not the source's.
            Bitmap b = new Bitmap(sourceWidth, sourceHeight);
            using (Graphics g = Graphics.FromImage((Image)b))
            {
                g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                g.DrawImage(imgToResize, 0, 0, sourceWidth, sourceHeight);
            }
            return (Image)b;
        }

        /*
         * Cette fonction a été établie approximativement à partir de 
        http://msdn.microsoft.com/en-us/library/ms533807(v=vs.85).aspx
        Cache site: The ImageFormat.Jpeg checking before png need to be done since 
        the blend from our annotation be seen.
        But, in order to be consistent, it could also be an idea to check for png format before jpg. We would
        be consistent with our guideline (Modify IF->ELSE IF -> ELSE http://social.msdn.microsoft.com/Forums/is/fxcopsdk/thread/06b8b8a3-d47e-4229-a186-a71983eb97c1)
        The algorithm is becoming:
        - Case Format32bppArgb : Transparency are present (other attributes are potentially present (http://msdn.microsoft.com/en-us/library/ms534178.aspx)):
        - Case Format32bppPArgb :
        - Case Format32bppRgb :
        - Case Format48bppRgb :
        - Case Format64bppArgb :
        - Case Format64bppPArgb :
        - Case Canonical :
            => Convert to PNG.
        - Case Format1bppIndexed :
        - Case Format4bppIndexed:
        - Case Format8bppIndexed :
            Convert to PNG
        - Default:
            Convert to JPEG

        @param Image image The original image.
    */
        public static ImageFormat GetOptimizedImageFormat(Image image)
        {
            // Indexed images and images with alpha or more than 24 bits per pixel are saved
            // losslessly as PNG. Every other pixel format, such as 24bpp RGB, becomes JPEG.
            switch (image.PixelFormat)
            {

                case PixelFormat.Format1bppIndexed:
                case PixelFormat.Format4bppIndexed:
                case PixelFormat.Format8bppIndexed:
                    // We are not using jpeg because the annotations are not
                    // visible anymore with this format.
                    return ImageFormat.Png;
                // These formats can carry transparency or high bit depth, and JPEG would drop
                // these.
                case PixelFormat.Format32bppArgb:
                case PixelFormat.Format32bppPArgb:
                case PixelFormat.Format32bppRgb:
                case PixelFormat.Format48bppRgb:
                case PixelFormat.Format64bppArgb:
                case PixelFormat.Format64bppPArgb:
                case PixelFormat.Canonical:
                    return ImageFormat.Png;
                default:
                    return ImageFormat.Jpeg;
            }
        }



        /// <summary>
        /// On peut aussi utiliser une méthode du nuget System.Drawing.Common afin de simplifier
        /// le mécanisme. Celui-ci n'est pas beaucoup plus directe pour trouver le parametre desiré.
        /// </summary>
        /// <param name="format"></param>
        /// <returns></returns>
        private ImageCodecInfo GetEncoder(ImageFormat format)
        {
            // https://docs.microsoft.com/en-us/dotnet/api/system.drawing.imaging.imageformat.formatID?view=dotnet-plat-ext-7.0&viewFallbackFrom=dotnet-plat-ext-5.0
            return ImageCodecInfo.GetImageDecoders().FirstOrDefault(codec => codec.FormatID == format.Guid);
        }
        #endregion
    }

}
