/*
 * Attaches to a WebBrowser and shows the HTML string in Body. Each change of Body is cached and
 * loaded into the browser through an in-memory UTF-8 stream. If the browser is not attached yet
 * when Body changes, the cached text is loaded on the browser's Loaded event.
 */
using System.IO;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interactivity;

namespace Pharmacy.Presentation.Module.Communications.UI.Behaviors
{
    public class WebBrowserNavigateBehavior : Behavior<WebBrowser>
    {
        public static readonly DependencyProperty BodyProperty = DependencyProperty.Register("Body", typeof (string), typeof (WebBrowserNavigateBehavior), new UIPropertyMetadata(null, BodyChangedCallback));

        public string Body
        {
            get { return (string) GetValue(BodyProperty); }
            set { SetValue(BodyProperty, value); }
        }

        /// <summary>
        /// The last Body text, kept so OnAssociatedObjectOnLoaded can show it again after a change
        /// that arrived before attachment.
        /// </summary>
        private string _body;
        /// <summary>
        /// The stream and writer for the current page stay alive as fields while the browser reads
        /// from them, and each new navigation replaces them.
        /// </summary>
        private MemoryStream _stream;
        private StreamWriter _writer;

        private static void BodyChangedCallback(DependencyObject obj, DependencyPropertyChangedEventArgs eventArgs)
        {
            if (!(obj is WebBrowserNavigateBehavior))
                return;

            var behavior = obj as WebBrowserNavigateBehavior;
            if (eventArgs.NewValue is string)
                behavior.CacheThenNavigate(eventArgs.NewValue as string);
        }

        public void CacheThenNavigate(string s)
        {
            _body = s;
            NavigateToString(s);
        }

        public void NavigateToString(string s)
        {
            // Without a browser this does nothing, and the text shown later comes only from _body.
            if (AssociatedObject != null)
            {
                if (_stream != null)
                {
                    _stream.Dispose();
                    _writer.Dispose();
                }

                _stream = new MemoryStream();
                _writer = new StreamWriter(_stream, new UTF8Encoding(true));
                // Null, empty or whitespace text is replaced by a line break, so the browser
                // always gets some content. UTF8Encoding(true) writes a byte-order mark first.
                _writer.Write(!string.IsNullOrWhiteSpace(s) ? s : "<br/>");
                _writer.Flush();
                // The stream is rewound after writing so the browser reads it from the start.
                _stream.Position = 0;
                AssociatedObject.NavigateToStream(_stream);
            }
        }

        protected override void OnAttached()
        {
            base.OnAttached();
            AssociatedObject.Loaded += OnAssociatedObjectOnLoaded;
        }

        private void OnAssociatedObjectOnLoaded(object sender, RoutedEventArgs e)
        {
            NavigateToString(_body);
        }
    }
}
