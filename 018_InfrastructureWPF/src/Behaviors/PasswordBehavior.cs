/*
 * Makes the text of a PasswordBox, RadPasswordBox or TextBox bindable through attached string
 * properties, since PasswordBox.Password is not a dependency property. Setting Attach to true
 * subscribes to PasswordChanged, so typing is copied into the Password attached property;
 * VerificationCode mirrors a TextBox's Text the same way, but its handler is hooked only after
 * VerificationCode first changes. A private IsUpdating flag is set around each control-to-property
 * copy, so the resulting change callback does not write the value back into the control.
 * Property-to-control writes unhook the change handler first and re-hook it afterwards.
 */
using System.Windows;
using System.Windows.Controls;

#pragma warning disable CS0108 // 成员隐藏继承的成员;是否缺少 new 关键字?
namespace Infrastructure.WPF.Behaviors
{
    public class PasswordBehavior
    {
        /// <summary>
        /// Defaults to an empty string; its callback pushes a new value into the control and also
        /// hooks PasswordChanged, so typing flows back even without Attach once this value has
        /// changed.
        /// </summary>
        public static readonly DependencyProperty PasswordProperty =
            DependencyProperty.RegisterAttached("Password", typeof(string), typeof(PasswordBehavior),
                                                new FrameworkPropertyMetadata(string.Empty, OnPasswordPropertyChanged));

        /// <summary>
        /// Hooks PasswordChanged up front, so typing updates Password even if the bound value never
        /// changes from its default.
        /// </summary>
        public static readonly DependencyProperty AttachProperty =
            DependencyProperty.RegisterAttached("Attach", typeof(bool), typeof(PasswordBehavior), new PropertyMetadata(false, Attach));

        /// <summary>
        /// Private per-control re-entrancy flag, read only by the two change callbacks.
        /// </summary>
        private static readonly DependencyProperty IsUpdatingProperty =
            DependencyProperty.RegisterAttached("IsUpdating", typeof(bool), typeof(PasswordBehavior));

        public static readonly DependencyProperty VerificationCodeProperty =
            DependencyProperty.RegisterAttached("VerificationCode", typeof(string), typeof(PasswordBehavior),
                                                new FrameworkPropertyMetadata(string.Empty, OnVerificationCodePropertyChanged));

        public static void SetAttach(DependencyObject target, bool value)
        {
            target.SetValue(AttachProperty, value);
        }

        public static bool GetAttach(DependencyObject target)
        {
            return (bool)target.GetValue(AttachProperty);
        }

        public static string GetPassword(DependencyObject target)
        {
            return (string)target.GetValue(PasswordProperty);
        }

        public static void SetPassword(DependencyObject target, string value)
        {
            target.SetValue(PasswordProperty, value);
        }

        public static string GetVerificationCode(DependencyObject target)
        {
            return (string)target.GetValue(VerificationCodeProperty);
        }

        public static void SetVerificationCode(DependencyObject target, string value)
        {
            target.SetValue(VerificationCodeProperty, value);
        }

        private static bool GetIsUpdating(DependencyObject target)
        {
            return (bool)target.GetValue(IsUpdatingProperty);
        }

        private static void SetIsUpdating(DependencyObject target, bool value)
        {
            target.SetValue(IsUpdatingProperty, value);
        }

        private static void OnPasswordPropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            switch(sender)
            {
                case PasswordBox passwordBox:
                    // Removing before adding keeps a single subscription, even when Attach already
                    // added one, and stops the Password assignment below from re-entering
                    // PasswordChanged.
                    passwordBox.PasswordChanged -= PasswordChanged;

                    // The flag is true only while PasswordChanged is copying the control's own
                    // text, which the control already holds, so the write is skipped.
                    if(!GetIsUpdating(passwordBox))
                    {
                        passwordBox.Password = (string)e.NewValue;
                    }

                    passwordBox.PasswordChanged += PasswordChanged;

                    break;

                // The same unhook, write and re-hook steps, applied to RadPasswordBox.
                case Telerik.Windows.Controls.RadPasswordBox radPasswordBox:
                    radPasswordBox.PasswordChanged -= PasswordChanged;

                    if(!GetIsUpdating(radPasswordBox))
                    {
                        radPasswordBox.Password = (string)e.NewValue;
                    }

                    radPasswordBox.PasswordChanged += PasswordChanged;

                    break;
            }
        }

        private static void OnVerificationCodePropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            if(!(sender is TextBox textBox))
            {
                return;
            }

            // The same unhook and re-hook pattern for TextBox.Text. This is also the only place
            // VerificationCodeChanged is subscribed, since Attach has no TextBox case.
            textBox.TextChanged -= VerificationCodeChanged;

            if(!GetIsUpdating(textBox))
            {
                textBox.Text = (string)e.NewValue;
            }

            textBox.TextChanged += VerificationCodeChanged;
        }

        private static void Attach(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            switch(sender)
            {
                case PasswordBox passwordBox:
                    // An old value of true means a handler was added earlier; removing it before
                    // any add keeps toggling from stacking subscriptions.
                    if((bool)e.OldValue)
                    {
                        passwordBox.PasswordChanged -= PasswordChanged;
                    }

                    if((bool)e.NewValue)
                    {
                        passwordBox.PasswordChanged += PasswordChanged;
                    }

                    break;

                case Telerik.Windows.Controls.RadPasswordBox radPasswordBox:
                    if((bool)e.OldValue)
                    {
                        radPasswordBox.PasswordChanged -= PasswordChanged;
                    }

                    if((bool)e.NewValue)
                    {
                        radPasswordBox.PasswordChanged += PasswordChanged;
                    }

                    break;
            }
        }

        private static void PasswordChanged(object sender, RoutedEventArgs e)
        {
            switch(sender)
            {
                case PasswordBox passwordBox:
                    // SetPassword raises OnPasswordPropertyChanged synchronously, which sees the
                    // flag and skips writing back; clearing the flag afterwards lets later binding
                    // updates reach the control again.
                    SetIsUpdating(passwordBox, true);
                    SetPassword(passwordBox, passwordBox.Password);
                    SetIsUpdating(passwordBox, false);

                    break;

                case Telerik.Windows.Controls.RadPasswordBox radPasswordBox:
                    SetIsUpdating(radPasswordBox, true);
                    SetPassword(radPasswordBox, radPasswordBox.Password);
                    SetIsUpdating(radPasswordBox, false);

                    break;
            }
        }

        private static void VerificationCodeChanged(object sender, RoutedEventArgs e)
        {
            if(!(sender is TextBox textBox))
            {
                return;
            }

            // The same guard as PasswordChanged, so the change callback does not reassign Text
            // while the user is typing.
            SetIsUpdating(textBox, true);
            SetVerificationCode(textBox, textBox.Text);
            SetIsUpdating(textBox, false);
        }
    }
}
