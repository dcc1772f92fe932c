using System;
using System.Drawing;

namespace Infrastructure.Printing.Barcode
{
    /// <summary>
    /// The symbologies that can be encoded.
    /// </summary>
    public enum TYPE
    {
        UPCA,
        CODE128C
    }

    /// <summary>
    /// Where the bars stand in the image when they are narrower than it.
    /// </summary>
    public enum AlignmentPositions
    {
        CENTER
    }

    /// <summary>
    /// Encodes data in a symbology and draws its bars as an image.
    /// </summary>
    public class Barcode : IDisposable
    {
        #region Properties

        public AlignmentPositions Alignment { get; set; }

        /// <summary>
        /// When true, the encoded data is written under the bars.
        /// </summary>
        public bool IncludeLabel { get; set; }

        /// <summary>
        /// Applied to the drawn image, after the bars are drawn.
        /// </summary>
        public RotateFlipType RotateFlipType { get; set; }

        #endregion

        #region Public Methods

        /// <summary>
        /// Draws the bars of the data on a width by height image. Each module takes the same whole
        /// number of pixels (at least one), and the bars are centred.
        /// </summary>
        public Image Encode(TYPE type, string data, Color foreColor, Color backColor, int width, int height)
        {
            string label;
            bool[] modules;
            switch (type)
            {
                case TYPE.UPCA:
                    var upca = new UPCA(data);
                    modules = upca.EncodedValue;
                    label = upca.RawData;
                    break;
                default: // TYPE.CODE128C
                    var code128C = new Code128C(data);
                    modules = code128C.EncodedValue;
                    label = code128C.RawData;
                    break;
            }

            var moduleWidth = Math.Max(1, width / modules.Length);
            var left = (width - moduleWidth * modules.Length) / 2;
            var image = new Bitmap(width, height);
            using (var graphics = Graphics.FromImage(image))
            using (var bars = new SolidBrush(foreColor))
            {
                graphics.Clear(backColor);
                var barHeight = height;
                if (IncludeLabel)
                {
                    using (var font = new Font(FontFamily.GenericMonospace, 8))
                    {
                        barHeight = height - font.Height;
                        graphics.DrawString(label, font, bars, new RectangleF(0, barHeight, width, font.Height),
                            new StringFormat { Alignment = StringAlignment.Center });
                    }
                }
                for (int i = 0; i < modules.Length; i++)
                {
                    if (modules[i])
                        graphics.FillRectangle(bars, left + i * moduleWidth, 0, moduleWidth, barHeight);
                }
            }
            image.RotateFlip(RotateFlipType);
            return image;
        }

        /// <summary>
        /// Nothing is held between encodings; each image belongs to its caller.
        /// </summary>
        public void Dispose()
        {
        }

        #endregion
    }
}
