/*
 * Shows an image whose pixels arrive as base64 text. Setting Base64Source decodes the bytes into a
 * frozen bitmap and assigns it to the inherited Image.Source. Because Base64Source is the content
 * property, markup such as <ext:Base64InlineImage>…</ext:Base64InlineImage> sets it from the
 * element's text.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using System.Windows.Markup;
using Image = System.Windows.Controls.Image;

namespace Infrastructure.Printing
{
    [ContentProperty("Base64Source")]
    public class Base64InlineImage : Image
    {
        public static readonly DependencyProperty Base64SourceProperty =
            DependencyProperty.Register("Base64Source", typeof(string), typeof(Base64InlineImage),
            new FrameworkPropertyMetadata(null, new PropertyChangedCallback(OnBase64SourceChanged)));

        public string Base64Source
        {
            get => (string)GetValue(Base64SourceProperty);
            set => SetValue(Base64SourceProperty, value);
        }

        private static void OnBase64SourceChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            Base64InlineImage inlineImage = (Base64InlineImage)sender;
            // Null or empty text leaves the current Source unchanged.
            if (string.IsNullOrEmpty(inlineImage.Base64Source)) return;
            BitmapImage bi = new BitmapImage();
            using (MemoryStream ms = new MemoryStream(Convert.FromBase64String(inlineImage.Base64Source)))
            {
                bi.BeginInit();
                bi.StreamSource = ms;
                // OnLoad decodes during EndInit, so the stream can be disposed right after the
                // using block.
                bi.CacheOption = BitmapCacheOption.OnLoad;
                bi.EndInit();
            };                       
            bi.Freeze();
            inlineImage.Source = bi;            
        }
    }
}
