/*
 * Registers an attached KeyTip value on elements. When it is set at run time, a missing tooltip
 * style is filled from the main window's resources, and the element is handed to the shared
 * KeyTipsManager instance through a weak reference.
 */
namespace Infrastructure.WPF.KeyTips
{
    using System.ComponentModel;
    using System.Windows;

    public class KeyTipAttachedProperties
    {
        public static readonly DependencyProperty KeyTipProperty = DependencyProperty.RegisterAttached(KeyTipPropertyName, typeof(KeyTip), typeof(KeyTipAttachedProperties), new UIPropertyMetadata(null, HandleKeyTipsChangedStatic));

        public const string KeyTipPropertyName = "KeyTip";

        public static KeyTip GetKeyTip(DependencyObject obj)
        {
            return (KeyTip)obj.GetValue(KeyTipProperty);
        }

        public static void SetKeyTip(DependencyObject obj, KeyTip value)
        {
            obj.SetValue(KeyTipProperty, value);
        }

        private static void HandleKeyTipsChangedStatic(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // Changes made in the designer stop here, so no resource lookup or manager
            // registration happens at design time.
            if (DesignerProperties.GetIsInDesignMode(d))
            {
                return;
            }

            var keyTip = e.NewValue as KeyTip;
            // Only a KeyTip without its own style gets KeyTipsToolTipStyle; if that resource is
            // not a Style, the style stays null.
            if (keyTip != null && keyTip.TooltipStyle == null)
            {
                var mainWindow = Application.Current.MainWindow;
                var resource = mainWindow.FindResource("KeyTipsToolTipStyle");
                keyTip.TooltipStyle = resource as Style;
            }

            var frameworkElement = (FrameworkElement)d;

            var element = e.NewValue;
            if (element != null)
            {
                KeyTipsManager.Instance.Add(new System.WeakReference(frameworkElement), element as KeyTip);
            }
        }
    }
}
