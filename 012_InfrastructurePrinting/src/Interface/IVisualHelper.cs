using System.Windows.Controls;
using System.Windows.Media;
using Infrastructure.DataContract.Enum;

namespace Infrastructure.Printing.Interface
{
    /// <summary>
    /// Builds the canvases that are printed or previewed.
    /// </summary>
    public interface IVisualHelper
    {
        /// <summary>
        /// Builds a canvas from its XAML template, with barcode and QR tags drawn as images.
        /// </summary>
        Canvas GetCanvas(string canvasXmlCode, BarCodeType barCodeType, ImageSource previewBackground = null);

        /// <summary>
        /// Builds a canvas holding one page image.
        /// </summary>
        Canvas GetCanvas(byte[] documentContent);
    }
}
