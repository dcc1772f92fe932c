using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace Pharmacy.PrintingAgent.Helper
{
    /// <summary>
    /// Helper Class to Save Printing Documents.
    /// </summary>
    public static class SavePrintDocumentHelper
    {
        #region Fields

        /// <summary>
        /// Null means the setting has not been read yet; it is read once and then cached for the
        /// life of the process.
        /// </summary>
        private static bool? _isSaveDocumentsEnabled = default(bool?);
        /// <summary>
        /// One lock shared by all three WriteToFile overloads, so only one save at a time writes to
        /// the documents folder.
        /// </summary>
        private static object _lock = new object();

        #endregion

        #region Properties

        /// <summary>
        /// Gets the Is Save Documents Enabled from App Settings.
        /// </summary>
        private static bool IsSaveDocumentsEnabled
        {
            get
            {
                // Two threads can both see no value and both read the setting, but they parse the
                // same setting, so the cached result is the same.
                if (!_isSaveDocumentsEnabled.HasValue)
                {
                    var value = ConfigurationManager.AppSettings["SaveDocumentsEnabled"];

                    var result = false;
                    // A missing, empty or unparsable setting leaves result false, so saving stays
                    // off unless the value parses as true.
                    bool.TryParse(value, out result);
                    _isSaveDocumentsEnabled = result;
                }

                return _isSaveDocumentsEnabled.GetValueOrDefault();
            }
        }

        #endregion
     
        #region Save Printing Documents Methods

        /// <summary>
        /// Saves the specified XAMLS as an XAML document.
        /// </summary>
        /// <param name="xamls">The XAMLS.</param>
        public static void SaveXaml(IEnumerable<string> xamls)
        {
            // A null list is ignored rather than throwing, so callers can pass whatever they hold.
            if (xamls == null)
            {
                return;
            }

            if (!IsSaveDocumentsEnabled)
            {
                return;
            }

            //// Write to XAML.
            int i = 1;
            // The index starts at 1 and becomes part of the file name, so documents from one call
            // stay apart even when the timestamp is the same.
            foreach (string strXaml in xamls)
            {
                string filePath = GetFilePath("xaml", i);
                WriteToFile(strXaml, filePath);
                i++;
            }
        }

        /// <summary>
        /// Saves the specified HTMLS as an HTML document.
        /// </summary>
        /// <param name="htmls">The HTMLS.</param>
        public static void SaveHtml(IEnumerable<string> htmls)
        {
            if (htmls == null)
            {
                return;
            }

            if (!IsSaveDocumentsEnabled)
            {
                return;
            }

            //// Write to HTML.
            int i = 1;
            foreach (string strHtml in htmls)
            {
                string filePath = GetFilePath("html", i);
                WriteToFile(strHtml, filePath);
                i++;
            }
        }

        /// <summary>
        /// Saves the specified canvases as a Canvas/PNG document.
        /// </summary>
        /// <param name="canvases">The canvases.</param>
        public static void SaveCanvas(List<Canvas> canvases)
        {
            if (canvases == null)
            {
                return;
            }

            if (!IsSaveDocumentsEnabled)
            {
                return;
            }

            //// Write to Canvas/PNG.
            int i = 1;
            // Each canvas is rendered at its current ActualWidth and ActualHeight, so one that has
            // not been laid out yet gives a zero-size image.
            foreach (var canvas in canvases)
            {
                string filePath = GetFilePath("png", i);
                WriteToFile(canvas, filePath);
                i++;
            }
        }

        /// <summary>
        /// Saves the specified PDFS as a PDF document.
        /// </summary>
        /// <param name="pdfs">The PDFS.</param>
        public static void SavePdf(List<byte[]> pdfs)
        {
            if (pdfs == null)
            {
                return;
            }

            if (!IsSaveDocumentsEnabled)
            {
                return;
            }

            //// Write to Pdf.
            int i = 1;
            foreach (byte[] pdf in pdfs)
            {
                string filePath = GetFilePath("pdf", i);
                WriteToFile(pdf, filePath);
                i++;
            }
        }

        #endregion


        #region Private Methods

        /// <summary>
        /// Gets the file full path.
        /// </summary>
        /// <param name="extension">The extension.</param>
        /// <param name="index">The index.</param>
        /// <returns>
        /// Returns file full path.
        /// </returns>
        private static string GetFilePath(string extension, int index)
        {
            // Any failure while building the path returns null, and the writers treat a null path
            // as "skip", so saving never breaks printing.
            try
            {
                //// If the directory doesn't exist, simply don't save
                string folderPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
                // CommonApplicationData is the shared data folder; if it is missing nothing is
                // saved.
                if (!Directory.Exists(folderPath))
                {
                    return null;
                }

                //// If the JALSAVAN directory doesn't exist, attempt to create it.
                folderPath = Path.Combine(folderPath, "JALSAVAN");
                if (!Directory.Exists(folderPath))
                {
                    Directory.CreateDirectory(folderPath);
                }

                //// If the documents directory doesn't exist, attempt to create it.
                folderPath = Path.Combine(folderPath, "PrintingAgent.Documents");
                if (!Directory.Exists(folderPath))
                {
                    Directory.CreateDirectory(folderPath);
                }

                //// Create the filename.
                string filename = string.Concat(DateTime.Now.ToString("yyyy_MM_dd"), "_", DateTime.Now.ToString("HH_mm_ss_fff"), "_", extension.ToUpper(), index.ToString(), ".", extension);
                folderPath = Path.Combine(folderPath, filename);

                return folderPath;
            }
            catch
            {
                //// NOP!
                return null;
            }
        }

        /// <summary>
        /// Writes to file as a string.
        /// </summary>
        /// <param name="text">The text.</param>
        /// <param name="filePath">The file path.</param>
        private static void WriteToFile(string text, string filePath)
        {
            lock (_lock)
            {
                try
                {
                    // Empty text is skipped, so no zero-length file is made for it.
                    if (string.IsNullOrEmpty(filePath) || string.IsNullOrEmpty(text))
                    {
                        return;
                    }

                    // This appends rather than overwrites, so if the name repeats, the new text is
                    // added to the end of the same file.
                    File.AppendAllText(filePath, text);
                }
                catch
                {
                    //// NOP!
                }
            }
        }

        /// <summary>
        /// Writes to file as a byte-array.
        /// </summary>
        /// <param name="bytes">The text.</param>
        /// <param name="filePath">The file path.</param>
        private static void WriteToFile(byte[] bytes, string filePath)
        {
            lock (_lock)
            {
                try
                {
                    if (string.IsNullOrEmpty(filePath) || bytes == null)
                    {
                        return;
                    }

                    // This overwrites an existing file of the same name; an empty array still
                    // makes a zero-length file.
                    File.WriteAllBytes(filePath, bytes);
                }
                catch
                {
                    //// NOP!
                }
            }
        }

        /// <summary>
        /// Writes to file as a PNG image.
        /// </summary>
        /// <param name="canvas">The canvas.</param>
        /// <param name="filePath">The file path.</param>
        private static void WriteToFile(Canvas canvas, string filePath)
        {
            lock (_lock)
            {
                try
                {
                    if (string.IsNullOrEmpty(filePath) || canvas == null)
                    {
                        return;
                    }

                    // The drawn rectangle uses the same double size that the bitmap truncates to
                    // int, so part of a pixel can be cut off at the right and bottom edges.
                    var bounds = new Size(canvas.ActualWidth, canvas.ActualHeight);
                    using (var fs = new FileStream(filePath, FileMode.Create))
                    {
                        // 96 DPI matches WPF device-independent units, so one unit becomes one
                        // pixel.
                        RenderTargetBitmap rtb = new RenderTargetBitmap((int)canvas.ActualWidth, (int)canvas.ActualHeight, 96, 96, PixelFormats.Pbgra32);
                        DrawingVisual dv = new DrawingVisual();
                        using (DrawingContext ctx = dv.RenderOpen())
                        {
                            // A VisualBrush paints the canvas where it is, without taking it from
                            // its parent, which rendering the canvas directly would do.
                            VisualBrush vb = new VisualBrush(canvas);
                            ctx.DrawRectangle(vb, null, new Rect(new System.Windows.Point(), bounds));
                        }
                        rtb.Render(dv);

                        PngBitmapEncoder encoder = new PngBitmapEncoder();
                        encoder.Frames.Add(BitmapFrame.Create(rtb));
                        encoder.Save(fs);
                        fs.Close();
                    }

                    return;
                }
                catch
                {
                    //// NOP!
                }
            }
        }

        #endregion
    }
}
