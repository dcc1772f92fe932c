/*
 * Turns XAML canvas markup from print templates into laid-out WPF canvases. Placeholder elements
 * (BarCode, FlatBarCode, three FlatBarCode128C variants and QrCode) are rewritten first. Most
 * become Base64InlineImage elements carrying BMP bitmaps drawn by the Barcode class or ZXing. The
 * Code128C variants become Telerik RadBarcode128 controls, which need a parser context with the
 * telerik prefix. The parsed canvas is then measured, arranged and updated so its children have
 * sizes and positions before printing or preview. Static helpers also produce QR codes as bitmaps,
 * base64 text or bytes.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Printing;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using System.Windows.Xps;
using System.Windows.Xps.Serialization;
using System.Windows.Markup;
using Infrastructure.DataContract.Enum;
using Infrastructure.Printing.Barcode;
using Infrastructure.Printing.Interface;
using Unity;
using System.Globalization;
using System.Text.RegularExpressions;
using Telerik.Windows.Controls;
using ZXing;
using ZXing.QrCode;
using ZXing.Common;
using Size = System.Windows.Size;
using Color = System.Drawing.Color;


namespace Infrastructure.Printing
{
    public class VisualHelper : IVisualHelper
    {
        /// <summary>
        /// Created at most once per instance, the first time Code128C markup containing a
        /// RadBarcode128 is parsed.
        /// </summary>
        private RadBarcode128 _radBarcode128;
        /// <summary>
        /// Lays the canvas out at its own Width and Height, which the markup must set, since
        /// Measure rejects NaN. A given preview background is drawn unscaled from the top-left
        /// corner.
        /// </summary>
        public Canvas GetCanvas(string canvasXmlCode, BarCodeType barCodeType, ImageSource previewBackground = null)
        {
            Canvas printingCanvas = CreateCanvas(canvasXmlCode, barCodeType);
            // Markup using DynamicResource gets the Pharmacy.xaml vector dictionary from the
            // themes assembly merged in, so those keys resolve from the canvas's own resources.
            if (canvasXmlCode.Contains("DynamicResource") == true)
            {
                ResourceDictionary resources = new ResourceDictionary
                {
                    Source = new Uri("pack://application:,,,/Pharmacy.Presentation.Themes;component/Vectors/Pharmacy.xaml", UriKind.RelativeOrAbsolute)
                };
                printingCanvas.Resources.MergedDictionaries.Add(resources);
            }

            printingCanvas.SnapsToDevicePixels = true;
            if (previewBackground != null)
            {
                printingCanvas.Background = new ImageBrush(previewBackground)
                {
                    Stretch = Stretch.None,
                    AlignmentX = AlignmentX.Left,
                    AlignmentY = AlignmentY.Top,
                    Transform = new TranslateTransform(-6, 0)
                };
            }
            // Measure, Arrange and UpdateLayout run now so child sizes and positions exist before
            // printing or preview.
            printingCanvas.Measure(new Size(printingCanvas.Width, printingCanvas.Height));
            printingCanvas.Arrange(new Rect(new Size(printingCanvas.Width, printingCanvas.Height)));
            printingCanvas.UpdateLayout();
            return printingCanvas;
        }

        /// <summary>
        /// Like GetCanvas, but without merging theme resources or offsetting the background. A
        /// canvas lacking Width or Height is laid out at 370 by 230 instead.
        /// </summary>
        public Canvas GetInsuranceCardCanvas(string canvasXmlCode, BarCodeType barCodeType, ImageSource previewBackground = null)
        {
            Canvas printingCanvas = CreateCanvas(canvasXmlCode, barCodeType);

            printingCanvas.SnapsToDevicePixels = true;
            if (previewBackground != null)
            {
                printingCanvas.Background = new ImageBrush(previewBackground)
                {
                    Stretch = Stretch.None,
                    AlignmentX = AlignmentX.Left,
                    AlignmentY = AlignmentY.Top,
                };
            }


            if (!double.IsNaN(printingCanvas.Width) && !double.IsNaN(printingCanvas.Height))
            {
                printingCanvas.Measure(new Size(printingCanvas.Width, printingCanvas.Height));
                printingCanvas.Arrange(new Rect(new Size(printingCanvas.Width, printingCanvas.Height)));
            }
            else
            {
                printingCanvas.Measure(new Size(370, 230));
                printingCanvas.Arrange(new Rect(new Size(370, 230)));
            }

            printingCanvas.UpdateLayout();
            return printingCanvas;
        }


        /// <summary>
        /// Wraps an encoded image, in any format BitmapImage can decode, in a canvas sized to the
        /// bitmap's width and height in device-independent units. The Image child is added after
        /// the canvas's own measure and arrange.
        /// </summary>
        public Canvas GetCanvas(byte[] documentContent)
        {
            var printingCanvas = new Canvas()
            {
                SnapsToDevicePixels = true,
            };
            var source = new System.Windows.Media.Imaging.BitmapImage();
            source.BeginInit();
            source.StreamSource = new System.IO.MemoryStream(documentContent);
            source.EndInit();
            // Freezing makes the decoded bitmap read-only and usable from other threads.
            source.Freeze();
            System.Windows.Controls.Image image = new System.Windows.Controls.Image();

            image.Source = source;
            printingCanvas.Measure(new Size(source.Width, source.Height));
            printingCanvas.Arrange(new Rect(new Size(source.Width, source.Height)));
            printingCanvas.Children.Add(image);
            printingCanvas.UpdateLayout();
            return printingCanvas;
        }

        /// <summary>
        /// Rewrites placeholders first. Only markup containing RadBarcode128 goes through
        /// XamlReader.Load with a context mapping the telerik prefix. Everything else is parsed
        /// directly, so its own xmlns declarations must cover every prefix it uses, including ext.
        /// </summary>
        private Canvas CreateCanvas(string canvasXmlCode, BarCodeType barCodeType)
        {
            string encodedCanvasBarcode = GetWithEncodedBarcodeImage(canvasXmlCode, barCodeType);

            if (Regex.Match(encodedCanvasBarcode, "<telerik:RadBarcode128").Success)
            {
                // For Code128C this creates a RadBarcode128 once, which loads the Telerik assembly
                // before the parser looks up the type.
                AssemblyLoader(barCodeType);
                ParserContext context = new ParserContext();
                context.XamlTypeMapper = (new XamlTypeMapper(new String[0]));

                // Lets telerik: elements resolve even when the markup does not declare that
                // prefix.
                context.XmlnsDictionary.Add("telerik", "http://schemas.telerik.com/2008/xaml/presentation");

                Canvas printingCanvas = null;

                using (MemoryStream canvasStream = new MemoryStream(Encoding.UTF8.GetBytes(encodedCanvasBarcode)))
                {
                    printingCanvas = (Canvas)XamlReader.Load(canvasStream, context);
                }

                return printingCanvas;
            }

            return (Canvas)XamlReader.Parse(encodedCanvasBarcode);
        }

        private void AssemblyLoader(BarCodeType barCodeType)
        {
            if (barCodeType == BarCodeType.Code128C && _radBarcode128 == null)
            {
                _radBarcode128 = new RadBarcode128();
            }
        }

        /// <summary>
        /// Replaces each placeholder kind in a fixed order, each followed by removal of its empty
        /// form, e.g. &lt;QrCode&gt; &lt;/QrCode&gt;, so empty placeholders vanish instead of
        /// reaching the parser. The result may reference the ext and telerik prefixes and x:Name.
        /// </summary>
        private static string GetWithEncodedBarcodeImage(string canvasXmlCode, BarCodeType barCodeType)
        {
            string encodedCanvas = canvasXmlCode;
            // Pad width for BarCode values: 12 digits for UPC-A, 8 otherwise, e.g. "123" becomes
            // "000000000123" or "00000123".
            int padding = barCodeType == BarCodeType.UpcA ? 12 : 8;

            // Matches are taken from the markup before any replacement. Each value is encoded at
            // width 105 and height 35 with RotateFlipType Rotate270FlipNone, and every placeholder
            // holding that same value is replaced at once.
            foreach (Match barcodeMatch in Regex.Matches(encodedCanvas, "<BarCode>\\s*(.+)\\s*</BarCode>"))
            {
                if (barcodeMatch.Success)
                {
                    encodedCanvas = Regex.Replace(encodedCanvas,
                                                  "<BarCode>\\s*" + barcodeMatch.Groups[1].Value + "\\s*</BarCode>",
                                                  "<ext:Base64InlineImage>" +
                                                              CreateBarcodeBase64Image(barcodeMatch.Groups[1].Value, System.Drawing.RotateFlipType.Rotate270FlipNone, padding, 35, 105, ConvertBarCodeType(barCodeType)) +
                                                           "</ext:Base64InlineImage>");
                }
            }

            encodedCanvas = Regex.Replace(encodedCanvas, "<BarCode>\\s*</BarCode>", "");




            // FlatBarCode always pads to 12 digits and encodes a 128 by 35 bitmap that is shown at
            // 105 by 35. Each match gets its own image through the evaluator.
            var match = Regex.Match(encodedCanvas, "<FlatBarCode>\\s*(.+)\\s*</FlatBarCode>");
            if (match.Success)
            {
                encodedCanvas = Regex.Replace(encodedCanvas,
                                              "<FlatBarCode>\\s*(.+)\\s*</FlatBarCode>",
                                              m => "<ext:Base64InlineImage Width=\"105\" Height=\"35\">" +
                                                           CreateBarcodeBase64Image(m.Groups[1].Value, System.Drawing.RotateFlipType.RotateNoneFlipNone, 12, 35, 128, ConvertBarCodeType(barCodeType)) +
                                                        "</ext:Base64InlineImage>");
            }


            // Code128C Flat

            match = Regex.Match(encodedCanvas, "<FlatBarCode128C>\\s*(.+)\\s*</FlatBarCode128C>");
            if (match.Success)
            {
                var regex = new Regex("<FlatBarCode128C>\\s*(.+)\\s*</FlatBarCode128C>");
                int controlCount = 1;
                while (match.Success)
                {
                    // About 7.9 units per character, rounded: a 10-digit value gives Width 79.
                    var barcodeLength = Convert.ToInt32(match.Groups[1].Value.Length * 7.9);
                    var replacementText = String.Format("<telerik:RadBarcode128 x:Name=\"xRadBarCode128_{0}\" Text=\"{1}\" Height=\"45\" Width=\"{2}\" ShowChecksum=\"False\" ShowText=\"False\"/>", controlCount, match.Groups[1].Value, barcodeLength);
                    // Count 1 swaps only the first remaining placeholder, so each control gets the
                    // next suffix: xRadBarCode128_1, xRadBarCode128_2 and so on.
                    encodedCanvas = regex.Replace(encodedCanvas, replacementText, 1);
                    match = match.NextMatch();
                    controlCount++;
                }
            }
            encodedCanvas = Regex.Replace(encodedCanvas, "<FlatBarCode128C>\\s*</FlatBarCode128C>", "");

            match = Regex.Match(encodedCanvas, "<FlatBarCode128CThermal>\\s*(.+)\\s*</FlatBarCode128CThermal>");
            if (match.Success)
            {
                var regex = new Regex("<FlatBarCode128CThermal>\\s*(.+)\\s*</FlatBarCode128CThermal>");
                int controlCount = 1;
                while (match.Success)
                {
                    // Thermal variant: fixed height 50 and automatic width, named
                    // xRadBarCode128CThermal_n.
                    var replacementText = String.Format("<telerik:RadBarcode128 x:Name=\"xRadBarCode128CThermal_{0}\" Text=\"{1}\" Height=\"50\" Width=\"Auto\" ShowChecksum=\"False\" ShowText=\"False\"/>", controlCount, match.Groups[1].Value);
                    encodedCanvas = regex.Replace(encodedCanvas, replacementText, 1);
                    match = match.NextMatch();
                    controlCount++;
                }
            }
            encodedCanvas = Regex.Replace(encodedCanvas, "<FlatBarCode128CThermal>\\s*</FlatBarCode128CThermal>", "");

            match = Regex.Match(encodedCanvas, "<FlatBarCode128CVertical>\\s*(.+)\\s*</FlatBarCode128CVertical>");
            if (match.Success)
            {
                var regex = new Regex("<FlatBarCode128CVertical>\\s*(.+)\\s*</FlatBarCode128CVertical>");
                int controlCount = 1;
                while (match.Success)
                {
                    // The 270-degree LayoutTransform applies before layout, so the canvas reserves
                    // the rotated size, 32 units wide.
                    var replacementText = String.Format("<telerik:RadBarcode128 x:Name=\"xRadBarCode128CVertical_{0}\" Text=\"{1}\" Height=\"32\" Width=\"Auto\" ShowChecksum=\"False\" ShowText=\"False\"><telerik:RadBarcode128.LayoutTransform><TransformGroup><RotateTransform Angle=\"270\"/></TransformGroup></telerik:RadBarcode128.LayoutTransform></telerik:RadBarcode128>", controlCount, match.Groups[1].Value);
                    encodedCanvas = regex.Replace(encodedCanvas, replacementText, 1);
                    match = match.NextMatch();
                    controlCount++;
                }
            }
            encodedCanvas = Regex.Replace(encodedCanvas, "<FlatBarCode128CVertical>\\s*</FlatBarCode128CVertical>", "");


            match = Regex.Match(encodedCanvas, "<QrCode>\\s*(.+)\\s*</QrCode>");
            if (match.Success)
            {
                // Each QR placeholder becomes an 80 by 80 element whose bitmap CreateQrCodeImage
                // renders at 144 by 144 pixels.
                encodedCanvas = Regex.Replace(encodedCanvas,
                                              "<QrCode>\\s*(.+)\\s*</QrCode>",
                                              m => "<ext:Base64InlineImage Width=\"80\" Height=\"80\">" + CreateQrCodeBase64Image(m.Groups[1].Value, 80, 80) + "</ext:Base64InlineImage>");
            }

            encodedCanvas = Regex.Replace(encodedCanvas, "<QrCode>\\s*</QrCode>", "");

            return encodedCanvas;
        }

        /// <summary>
        /// Returns the QR code saved as BMP in base64 text, the form Base64InlineImage decodes.
        /// </summary>
        public static string CreateQrCodeBase64Image(string qrCodeText, int height, int width)
        {
            using (Bitmap barCode = CreateQrCodeImage(qrCodeText, height, width))
            {
                using (MemoryStream stream = new MemoryStream())
                {
                    barCode.Save(stream, ImageFormat.Bmp);
                    return Convert.ToBase64String(stream.ToArray());
                }
            }
        }

        /// <summary>
        /// The requested size is scaled by 1.8 and truncated, so 80 by 80 asks ZXing for 144 by 144
        /// pixels. Level H error correction tolerates the most damage of the four QR levels.
        /// </summary>
        public static Bitmap CreateQrCodeImage(string qrCodeText, int height, int width)
        {
            var qrCodeWriter = new BarcodeWriter
            {
                Format = BarcodeFormat.QR_CODE,
                Options = new QrCodeEncodingOptions
                {
                    Height = (int)(height * 1.8),
                    Width = (int)(width * 1.8),
                    ErrorCorrection = ZXing.QrCode.Internal.ErrorCorrectionLevel.H
                }
            };

            return qrCodeWriter.Write(qrCodeText);
        }

        /// <summary>
        /// Same QR bitmap, returned as raw bytes in the caller's image format; ToArray still works
        /// after Close on a MemoryStream.
        /// </summary>
        public static byte[] CreateQrCodeBytes(string qrCodeText, ImageFormat imageFormat, int height, int width)
        {
            using (Bitmap barCode = CreateQrCodeImage(qrCodeText, height, width))
            {
                using (MemoryStream stream = new MemoryStream())
                {
                    barCode.Save(stream, imageFormat);
                    stream.Close();
                    return stream.ToArray();
                }
            }
        }

        /// <summary>
        /// Left-pads the text with zeros to padding characters, leaving longer text as is. The
        /// Barcode class encodes it black on white at the given width and height without a label,
        /// and the BMP is returned as base64.
        /// </summary>
        private static string CreateBarcodeBase64Image(string barcodeText, System.Drawing.RotateFlipType rf, int padding, int height, int width, Barcode.TYPE type)
        {
            using (Barcode.Barcode barcode = new Barcode.Barcode
            {
                Alignment = AlignmentPositions.CENTER,
                IncludeLabel = false,
                RotateFlipType = rf
            })
            {
                using (Bitmap barCodeBmp = new Bitmap(barcode.Encode(type,
                                                          barcodeText.ToString(CultureInfo.InvariantCulture).PadLeft(padding, '0'),
                                                          Color.Black,
                                                          Color.White,
                                                          width,
                                                          height)))
                {
                    using (MemoryStream stream = new MemoryStream())
                    {
                        barCodeBmp.Save(stream, ImageFormat.Bmp);
                        return Convert.ToBase64String(stream.ToArray());
                    }
                }
            }
        }

        /// <summary>
        /// Only Code128C maps to CODE128C; UpcA and any other value map to UPCA.
        /// </summary>
        private static Barcode.TYPE ConvertBarCodeType(BarCodeType barCodeType)
        {
            switch (barCodeType)
            {
                case BarCodeType.UpcA:
                    return Barcode.TYPE.UPCA;
                case BarCodeType.Code128C:
                    return Barcode.TYPE.CODE128C;
                default:
                    return Barcode.TYPE.UPCA;
            }
        }
    }
}
