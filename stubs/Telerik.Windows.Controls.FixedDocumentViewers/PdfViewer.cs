// Stand-in for Telerik UI for WPF (RadPdfViewer, PdfDocumentSource, ThumbnailFactory): plain WPF types over the
// fixed document, written from the callers.
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Media;
using Telerik.Windows.Documents.Fixed;
using Telerik.Windows.Documents.Fixed.FormatProviders;
using Telerik.Windows.Documents.Fixed.FormatProviders.Pdf;
using Telerik.Windows.Documents.Fixed.Model;

[assembly: XmlnsDefinition("http://schemas.telerik.com/2008/xaml/presentation", "Telerik.Windows.Controls")]
[assembly: XmlnsDefinition("http://schemas.telerik.com/2008/xaml/presentation", "Telerik.Windows.Documents.Fixed")]

namespace Telerik.Windows.Documents.Fixed
{
    /// <summary>
    /// A PDF to show in a viewer: the document read from the stream.
    /// </summary>
    public class PdfDocumentSource
    {
        public PdfDocumentSource(Stream stream)
            : this(stream, FormatProviderSettings.ReadAllAtOnce)
        {
        }

        public PdfDocumentSource(Stream stream, FormatProviderSettings settings)
        {
            try
            {
                Document = new PdfFormatProvider(stream, settings).Import();
            }
            catch (Exception exception)
            {
                // A document that cannot be read is reported through OnException, not thrown.
                _exception = exception;
            }
        }

        public PdfDocumentSource(Uri uri)
            : this(File.OpenRead(uri.LocalPath))
        {
        }

        private readonly Exception _exception;
        private EventHandler<OnExceptionEventArgs> _onException;

        public RadFixedDocument Document { get; private set; }

        /// <summary>
        /// Raised when the document could not be read; a handler attached after the failure is told at once.
        /// </summary>
        public event EventHandler<OnExceptionEventArgs> OnException
        {
            add
            {
                _onException += value;
                if (_exception != null && value != null)
                {
                    value(this, new OnExceptionEventArgs(_exception));
                }
            }
            remove
            {
                _onException -= value;
            }
        }
    }

    /// <summary>
    /// The error met while reading a document.
    /// </summary>
    public class OnExceptionEventArgs : EventArgs
    {
        public OnExceptionEventArgs(Exception exception)
        {
            Exception = exception;
        }

        public Exception Exception { get; private set; }
    }
}

namespace Telerik.Windows.Controls
{
    /// <summary>
    /// A PDF viewer (a plain control): the document it shows.
    /// </summary>
    public class RadPdfViewer : Control
    {
        public static readonly DependencyProperty DocumentSourceProperty = DependencyProperty.Register(
            "DocumentSource", typeof(PdfDocumentSource), typeof(RadPdfViewer), new PropertyMetadata(null, OnDocumentSourceChanged));

        public static readonly DependencyProperty DocumentProperty = DependencyProperty.Register(
            "Document", typeof(RadFixedDocument), typeof(RadPdfViewer), null);

        public PdfDocumentSource DocumentSource
        {
            get { return (PdfDocumentSource)GetValue(DocumentSourceProperty); }
            set { SetValue(DocumentSourceProperty, value); }
        }

        public RadFixedDocument Document
        {
            get { return (RadFixedDocument)GetValue(DocumentProperty); }
            set { SetValue(DocumentProperty, value); }
        }

        private static void OnDocumentSourceChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((RadPdfViewer)d).Document = (e.NewValue as PdfDocumentSource)?.Document;
        }
    }
}

namespace Telerik.Windows.Documents.UI
{
    /// <summary>
    /// Makes page thumbnails: a blank page of the requested size (this stand-in draws no PDF content).
    /// </summary>
    public class ThumbnailFactory
    {
        public ImageSource CreateThumbnail(RadFixedPage page, Size thumbnailSize)
        {
            var drawing = new GeometryDrawing(Brushes.White, new Pen(Brushes.LightGray, 1), new RectangleGeometry(new Rect(thumbnailSize)));
            var image = new DrawingImage(drawing);
            image.Freeze();
            return image;
        }
    }
}
