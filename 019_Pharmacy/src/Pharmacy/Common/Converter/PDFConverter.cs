using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Telerik.Windows.Documents.Fixed.FormatProviders;
using Telerik.Windows.Documents.Fixed.FormatProviders.Pdf;
using Telerik.Windows.Documents.Fixed.Model;
using Telerik.Windows.Documents.UI;
using Pharmacy.Common.Converter;

namespace Pharmacy.Common.Converter
{
    /// <summary>
    /// Converter of PDF to image
    /// </summary>
    public static class PDFConverter
    {
        /// <summary>
        /// Size of the thumbnail
        /// </summary>
        public static readonly Size SizeThumbnail = new(128, 128);

        /// <summary>
        /// Convert the first page of a PDF as a thumbnail
        /// </summary>
        /// <param name="data">data of the PDF</param>
        /// <returns>Return the data of the PDF thumbnail</returns>
        public static byte[] GetThumbnail(MemoryStream data)
        {
            return GetBitmaps(data, SizeThumbnail, true).FirstOrDefault();
        }

        /// <summary>
        /// Convert the first page of a PDF as a image
        /// </summary>
        /// <param name="data">data of the PDF</param>
        /// <returns>Return the data of the PDF first page</returns>
        public static byte[] GetFirstPageBitmap(MemoryStream data)
        {
            return GetBitmaps(data, null, true).FirstOrDefault();
        }

        /// <summary>
        /// Get all adge of a PDF as a byte array[]
        /// </summary>
        /// <param name="data">data of the PDF</param>
        /// <returns>Return all pages data from the PDF</returns>
        public static byte[][] GetBitmaps(MemoryStream data)
        {
            return GetBitmaps(data, null, false);
        }

        private static byte[][] GetBitmaps(MemoryStream data, Size? size, bool firstPageOnly)
        {
            var result = new List<byte[]>();
            try
            {
                // WPF elements and RenderTargetBitmap need an STA thread, so rendering runs on a
                // dedicated STA thread and the caller blocks on Join.
                var thread = new Thread(() =>
                {
                    // Any failure, including a corrupt PDF, is swallowed and yields only the pages
                    // rendered so far, possibly an empty array; callers of the first-page methods
                    // then get null.
                    try
                    {
                        //New bug fix fot PDF file. Corrupt PDF file that throw an exception if they are not fixed.
                        PdfFormatProvider provider = null;
                        Stream validStream = null;
                        // When the repair applies, the repaired copy is imported instead of the
                        // caller's stream; the caller's MemoryStream is never disposed here.
                        if (CrossReferencesValidator.TryHandleInvalidCrossReferenceStartIndex(data, out validStream))
                        {
                            provider = new PdfFormatProvider(validStream, FormatProviderSettings.ReadAllAtOnce);
                        }
                        else
                        {
                            provider = new PdfFormatProvider(data, FormatProviderSettings.ReadAllAtOnce);
                        }

                        RadFixedDocument document = provider.Import();
                        bool firstPageRendered = false;

                        foreach (RadFixedPage i in document.Pages)
                        {
                            //Take only the first page
                            if (firstPageRendered && firstPageOnly)
                            {
                                break;
                            }

                            // With no requested size each page renders at its own size; the first
                            // page's size is then kept for every later page because size is
                            // captured and overwritten.
                            if (!size.HasValue)
                            {
                                size = i.Size;
                            }

                            var thumbnailFactory = new ThumbnailFactory();
                            ImageSource imageSource = thumbnailFactory.CreateThumbnail(i, size.Value);

                            var image = new Image
                            {
                                Width = i.ActualWidth,
                                Height = i.ActualHeight,
                                Source = imageSource
                            };

                            // The white Grid behind the image gives transparent page areas a white
                            // background in the PNG.
                            var backgrownd = new Grid() { Background = new SolidColorBrush(Colors.White) };
                            backgrownd.Children.Add(image);

                            // Force the color render
                            backgrownd.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
                            // Measure and Arrange must run before Render, otherwise the unattached
                            // Grid has no layout and renders empty.
                            backgrownd.Arrange(new Rect(new Point(0, 0), backgrownd.DesiredSize));

                            // Bitmap pixel size is the page's actual size at 96 DPI, truncated to
                            // int, regardless of the thumbnail size passed to CreateThumbnail.
                            var renderBitmap = new RenderTargetBitmap((int)i.ActualWidth, (int)i.ActualHeight, 96, 96, PixelFormats.Default);
                            renderBitmap.Render(backgrownd);

                            var encoder = new PngBitmapEncoder();
                            using (var resultStream = new MemoryStream())
                            {
                                encoder.Frames.Add(BitmapFrame.Create(renderBitmap));
                                encoder.Save(resultStream);
                                result.Add(resultStream.ToArray());
                            }
                            // Disposed after the first page; later pages were already imported
                            // with ReadAllAtOnce, so the stream is no longer needed.
                            validStream?.Dispose();
                            firstPageRendered = true;
                        }
                    }
                    catch
                    {
                    }
                });

                thread.SetApartmentState(ApartmentState.STA);
                thread.Start();
                thread.Join();
            }
            catch
            {
            }

            return result.ToArray();
        }
    }
}
