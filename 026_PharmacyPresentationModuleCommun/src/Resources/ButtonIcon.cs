/*
 * Defines an attached ImageSource property named Icon that can be set on a Button, so a style or
 * template can bind to an image for each button. It is registered with no metadata.
 */
namespace Pharmacy.Presentation.Module.Communications.Resources
{
    using System.Diagnostics.CodeAnalysis;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;

    public static class ButtonIcon
    {
        public static readonly DependencyProperty IconProperty;
        
        static ButtonIcon()
        {
            IconProperty = DependencyProperty.RegisterAttached("Icon", typeof(ImageSource), typeof(ButtonIcon), null);
        }

        public static void SetIcon(Button pbtnButton, ImageSource pImageSource)
        {
            pbtnButton.SetValue(IconProperty, pImageSource);
        }

        public static ImageSource GetIcon(Button pbtnButton)
        {
            // Because of the as-cast, a value that is not an ImageSource comes back as null, and
            // so does a button whose Icon was never set.
            return pbtnButton.GetValue(IconProperty) as ImageSource;
        }
    }
}
