/*
 * Routes a window's key presses to KeyTipsManager.Instance, with special handling for the Alt key.
 * It listens to the window's preview key events, so it sees keys before the focused control does.
 * Pressing and releasing Alt with no key in between reports the Alt key-up. Any other key-down is
 * reported at once and cancels the pending Alt. Setting ModalActive to true stops every key from
 * being reported until it is set back.
 */
using System.Windows;
using System.Windows.Input;
using System.Windows.Interactivity;

namespace Infrastructure.WPF.KeyTips {
    public class KeyTipsWindowBehavior : Behavior<Window> {
        public static readonly DependencyProperty ModalActiveProperty = DependencyProperty.Register("ModalActive",
            typeof(bool), typeof(KeyTipsWindowBehavior),
            new PropertyMetadata(false, ModalActivePropertyChangedCallback));

        bool _altWasPressed; // This allows to press down Alt and hold it to show key tips in all bindings

        bool _enableAltPress = true; // The Alt Bindings on former modal dialog should be disabled

        private static void ModalActivePropertyChangedCallback(DependencyObject dependencyObject,
            DependencyPropertyChangedEventArgs eventArgs) {
            var active = (bool)eventArgs.NewValue;
            if (dependencyObject is KeyTipsWindowBehavior behavior) {
                behavior._enableAltPress = !active;
            }
        }

        public bool ModalActive {
            get => (bool)GetValue(ModalActiveProperty);
            set => SetValue(ModalActiveProperty, value);
        }

        protected override void OnAttached() {
            AssociatedObject.PreviewKeyDown += AssociatedObjectPreviewKeyDown;
            AssociatedObject.PreviewKeyUp += AssociatedObjectPreviewKeyUp;
            base.OnAttached();
        }

        protected override void OnDetaching() {
            AssociatedObject.PreviewKeyDown -= AssociatedObjectPreviewKeyDown;
            AssociatedObject.PreviewKeyUp -= AssociatedObjectPreviewKeyUp;
            base.OnDetaching();
        }

        void AssociatedObjectPreviewKeyUp(object sender, KeyEventArgs e) {
            // While Alt is held, WPF reports Key.System and puts the real key in SystemKey.
            var key = e.Key == Key.System ? e.SystemKey : e.Key;
            if (key != Key.RightAlt && key != Key.LeftAlt) return;

            if(!_enableAltPress) return;
            // Example: Alt down then Alt up reports LeftAlt here. Alt down, then F down, then Alt
            // up reports F on its key-down, and this release is ignored because the F press
            // cleared the flag.
            if(!_altWasPressed) return;
            
            e.Handled = KeyTipsManager.Instance.HandleInputKeyUp(key);
            _altWasPressed = false;
        }

        void AssociatedObjectPreviewKeyDown(object sender, KeyEventArgs e) {
            var key = e.Key == Key.System ? e.SystemKey : e.Key;

            // When handling is disabled, this returns before any key reaches the manager, not only
            // Alt.
            if(!_enableAltPress) return;
            if (key == Key.RightAlt || key == Key.LeftAlt) {
                _altWasPressed = true;
                return;
            }
            if (_altWasPressed) {
                _altWasPressed = false;
            }

            e.Handled = KeyTipsManager.Instance.HandleInputKeyDown(key);
        }
    }
}
