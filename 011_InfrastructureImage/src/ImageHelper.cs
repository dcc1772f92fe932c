using Infrastructure.Common;
using System;
using System.Drawing;
using System.IO;

namespace Infrastructure.Image
{
    using Image = System.Drawing.Image;

    /// <summary>
    /// Static helpers that render canvas markup to a fixed 1700 x 2200 pixel page image and turn
    /// images into Base64 text.
    /// </summary>
    public static class ImageHelper
    {
        /// <summary>
        /// Get: el Image a partir de las propiedades del canvas/convierte el Control Xaml en imagen
        /// </summary>
        /// <param name="canvasXmlCode"></param>
        /// <returns></returns>
        public static Image GetImage(string canvasXmlCode)
        {
            // Returns null when the markup cannot be parsed as XAML; callers must handle that.
            return Get200DpiImageFromCanvasXml(canvasXmlCode);
        } 

        #region Protected methods
        /// <summary>
        /// Builds the image from the canvas XML code
        /// </summary>
        /// <param name="canvasXml"></param>
        /// <returns></returns>
         private static Image Get200DpiImageFromCanvasXml(string canvasXml)
        {
            try
            {
                // Markers are rewritten before parsing, since XamlReader would otherwise reject
                // the unknown FormattedText element.
                canvasXml = FormatTextInCanvasXml(canvasXml);

                // The cast assumes the markup's root element is a Canvas; any other root fails the
                // cast and is not caught here.
                var canvas = (System.Windows.Controls.Canvas)System.Windows.Markup.XamlReader.Parse(canvasXml);
                // Measure and Arrange give the canvas its layout outside any window, so the render
                // below does not draw an empty, zero-size visual.
                canvas.Measure(new System.Windows.Size(canvas.Width, canvas.Height));
                canvas.Arrange(new System.Windows.Rect(new System.Windows.Size(canvas.Width, canvas.Height)));
                canvas.UpdateLayout();

                return Get200DpiImageFromCanvas(canvas);
            }
            catch (System.Windows.Markup.XamlParseException)
            {
                // No feedback
            }

            // Only XAML parse errors are swallowed; other exceptions still reach the caller.
            return null;
        }

        /// <summary>
        /// Formats free text in the canvas XML, to allow line breaks.
        /// 
        /// <FormattedText></FormattedText>
        /// </summary>
        /// <param name="canvasXml"></param>
        /// <returns></returns>
        private static string FormatTextInCanvasXml(string canvasXml)
        {
            // Copies the markup piece by piece, replacing CRLF with LineBreak only between
            // FormattedText markers, then strips the markers themselves.
            var from = 0;
            var lastIndex = 0;
            var canvasXmlFormatted = new System.Text.StringBuilder();

            while (from > -1)
            {
                // The search is case-insensitive, but the final Replace that strips the markers is
                // case-sensitive, so marker casing matters there.
                from = canvasXml.IndexOf("<FormattedText>", lastIndex, StringComparison.InvariantCultureIgnoreCase);

                if (from == -1)
                {
                    break;
                }

                canvasXmlFormatted.Append(canvasXml.Substring(lastIndex, from - lastIndex));

                // If an opening marker has no closing marker, IndexOf returns -1 and the Substring
                // below throws.
                lastIndex = canvasXml.IndexOf("</FormattedText>", from, StringComparison.InvariantCultureIgnoreCase);

                canvasXmlFormatted.Append(canvasXml.Substring(from, lastIndex - from).Replace("\r\n", "<LineBreak/>"));
            }

            // Appends whatever follows the last closing marker, or the whole input when no marker
            // was found.
            canvasXmlFormatted.Append(canvasXml.Substring(lastIndex, canvasXml.Length - lastIndex));

            return canvasXmlFormatted.ToString().Replace("<FormattedText>", "").Replace("</FormattedText>", "");
        }

        /// <summary>
        /// Gets the 200 DPI image from the Canvas.
        /// "Image from Control conversion" 
        /// </summary>
        /// <param name="canvas">The canvas.</param>
        /// <returns></returns>
        private static System.Drawing.Image Get200DpiImageFromCanvas(System.Windows.Controls.Canvas canvas)
        {
            // 1700 x 2200 pixels at 200 DPI equals an 8.5 x 11 inch page; the canvas is drawn at
            // this scale regardless of its own size.
            var renderTarget = new System.Windows.Media.Imaging.RenderTargetBitmap(1700, 2200, 200d, 200d, System.Windows.Media.PixelFormats.Pbgra32);

            renderTarget.Render(canvas);
            var bitmapEncoder = new System.Windows.Media.Imaging.PngBitmapEncoder();
            
            using (System.IO.Stream stream = new System.IO.MemoryStream())
            {
                bitmapEncoder.Frames.Add(System.Windows.Media.Imaging.BitmapFrame.Create(renderTarget));
                bitmapEncoder.Save(stream);
                
                // The stream is rewound before FromStream; the encoder leaves the position at
                // the end of the data.
                stream.Flush();
                stream.Position = 0;
             
                // GDI+ requires the source stream to stay open for the image's lifetime, so the
                // image is copied into a bitmap that does not depend on this stream.
                using (var streamImage = System.Drawing.Image.FromStream(stream))
                {
                    var bitmap = new System.Drawing.Bitmap(streamImage);
                    bitmap.SetResolution(streamImage.HorizontalResolution, streamImage.VerticalResolution);
                    return bitmap;
                }
            }
        }

        /// <summary>
        /// Gets the image from image data.
        /// </summary>
        /// <param name="width">The width.</param>
        /// <param name="height">The height.</param>
        /// <param name="imageData">The image data.</param>
        /// <param name="maxWidth">Width of the max.</param>
        /// <param name="maxHeight">Height of the max.</param>
        /// <returns></returns>
        public static String GetImageBase64String(int width, int height, Image imageData, int maxWidth, int maxHeight)
        {
            // Scales the image to fit inside maxWidth x maxHeight, keeping its aspect ratio, and
            // returns it as Base64; returns an empty string when imageData is null.
            var imageProccesor = new ImageProcessor();
            String imagenBase64 = "";

            if (imageData != null)
            {
                // The width and height arguments are used for scaling, not the image's own
                // dimensions, so they must describe imageData.
                if (width > maxWidth || height > maxHeight)
                {
                    double scaleHorizontal = (double)width / (double)maxWidth;
                    double scaleVertical = (double)height / (double)maxHeight;
                    int newHeigth, newWidth;
                    // Dividing by the larger ratio makes both sides fit; e.g. 3400 x 2200 with max
                    // 1700 x 2200 gives ratios 2 and 1, so the result is 1700 x 1100.
                    if (scaleHorizontal > scaleVertical)
                    {
                        newHeigth = (int)(height / scaleHorizontal);
                        newWidth = (int)(width / scaleHorizontal);
                    }
                    else
                    {
                        newHeigth = (int)(height / scaleVertical);
                        newWidth = (int)(width / scaleVertical);
                    }

                    long rotacion = 0;
                    using (Image imagenConBorde = imageProccesor.Convert(imageData, new System.Drawing.Size() { Height = newHeigth, Width = newWidth }, out rotacion))
                    {

                        //Convert DataImagen from Byte[] to Base64 String for sending back
                        imagenBase64 = Convert.ToBase64String(imageProccesor.ToByteArray(imagenConBorde));
                    }
                }
                else
                {
                    //Convert image from Byte[] to Base64 String for sending back
                    imagenBase64 = Convert.ToBase64String(imageProccesor.ToByteArray(imageData));
                }
            }
            return imagenBase64;
        }
        #endregion
    }
}
