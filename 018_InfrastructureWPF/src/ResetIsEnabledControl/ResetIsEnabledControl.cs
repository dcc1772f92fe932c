/*
 * Replaces the IsEnabled coerce callback with one that returns the value unchanged, so a disabled
 * ancestor no longer forces it false.
 */
using System.Windows;
using System.Windows.Controls;

namespace Infrastructure.WPF.ResetIsEnabledControl
{
    public class ResetIsEnabledControl : ContentControl
    {
        static ResetIsEnabledControl()
        {
            IsEnabledProperty.OverrideMetadata(typeof(ResetIsEnabledControl),
                new UIPropertyMetadata(true, (_, __) => { /* OnValueChanged */ }, (_, x) => x));
        }
    }
}
