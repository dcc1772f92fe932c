/*
 * WPF user control code-behind that, once loaded, moves keyboard focus to its first focusable
 * element.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Pharmacy.Presentation.Module.Prescription.Views;

/// <summary>
/// Interaction logic for PrescriptionStakeHolersEditorView.xaml
/// </summary>
public partial class PrescriptionStakeHolderEditorView : UserControl
{
    public PrescriptionStakeHolderEditorView()
    {
        InitializeComponent();

        Loaded += (_, _) =>
        {
            // Queued on the dispatcher, so the focus move runs after the Loaded handler has
            // returned.
            Dispatcher.BeginInvoke(new Action(() => { MoveFocus(new TraversalRequest(FocusNavigationDirection.First)); }));
        };
    }
}
