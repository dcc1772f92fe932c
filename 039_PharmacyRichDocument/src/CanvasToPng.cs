/*
 * Renders a WPF canvas into a fixed-size PNG held in memory. A VisualBrush of the canvas fills a
 * page-sized rectangle in a DrawingVisual, which is rendered into a 200 dpi bitmap and
 * PNG-encoded. The caller owns the returned stream, and its Position is left at the end of the
 * written data.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace Pharmacy.RichDocument
{
    public static class CanvasToPng
    {
        /// <summary>
        /// 1700 x 2200 pixels at 200 dpi is 8.5 x 11 inches, the same area as 816 x 1056
        /// device-independent units at 96 per inch, so the drawn rectangle fills the bitmap.
        /// </summary>
        private const int imageDpiX = 200;
        private const int imageDpiY = 200;
        private const double imageWidth = 1700.00;
        private const int imageHeight = 2200;
        private const int canvasDpiX = 96;
        private const int canvasDpiY = 96;
        private const double canvasMaxWidth = 816.00;

        public static System.IO.MemoryStream SaveCanvasToStreamAsImage(Canvas canvas, bool isLandscape)
        {

            int canvasMaxHeight = 1056;

            RenderTargetBitmap bmp = new RenderTargetBitmap(
               Convert.ToInt32(imageWidth),
               imageHeight,
               imageDpiX,
               imageDpiY,
               PixelFormats.Pbgra32);

            DrawingVisual dv = new DrawingVisual();



            bool canvaValueGreaterCanvasMax
            = canvas.Width > canvasMaxWidth || canvas.Height > canvasMaxHeight;
            // Uniform scaling is used when the canvas is larger than the page or has no explicit
            // Width or Height; otherwise the canvas is drawn at its own size.
            Stretch stretch =
                canvaValueGreaterCanvasMax
                || double.IsNaN(canvas.Width)
                || double.IsNaN(canvas.Height) ?
                Stretch.Uniform : Stretch.None;

            if (canvaValueGreaterCanvasMax)
            {

                // Oversized canvases are fitted into 1036 units of height instead of 1056.
                canvasMaxHeight -= 20;
            }
            VisualBrush visualBrush = new VisualBrush(canvas)
            {
                Stretch = stretch,
                AlignmentY = double.IsNaN(canvas.Width) || double.IsNaN(canvas.Height) ? AlignmentY.Top : AlignmentY.Center,
                AlignmentX = AlignmentX.Center
            };

            // Rotates the brush content by -90 degrees about the rectangle's centre, and that
            // centre uses the height after any reduction above.
            if (isLandscape)
                visualBrush.Transform = new RotateTransform(-90, (canvasMaxWidth / 2), (canvasMaxHeight / 2));


            using (DrawingContext dc = dv.RenderOpen())
            {

                dc.DrawRectangle(visualBrush, null,
                    new Rect(
                        new Size(canvasMaxWidth, canvasMaxHeight)));


            }

            bmp.Render(dv);
            var outStream = new System.IO.MemoryStream();
            PngBitmapEncoder encoder = new PngBitmapEncoder();
            encoder.Frames.Add(BitmapFrame.Create(bmp));
            encoder.Save(outStream);
            return outStream;
        }
    }
}
