/*
 * Code-behind for a user control that, once it has loaded, moves keyboard focus to the first
 * focusable element inside it, so the user can start typing in its parameters straight away.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Pharmacy.Presentation.Module.Prescription.ViewModels;

namespace Pharmacy.Presentation.Module.Prescription.Views
{
    public partial class GroupBatchReceiptAdvancedOptionsParametersView : UserControl
    {
        public GroupBatchReceiptAdvancedOptionsParametersView()
        {
            InitializeComponent();

            this.Loaded += (sender, args) =>
            {
                // The focus move is queued on the dispatcher rather than run directly, so it
                // happens after the Loaded event has finished.
                Dispatcher.BeginInvoke((Action)(() =>
                {
                    MoveFocus(new System.Windows.Input.TraversalRequest(System.Windows.Input.FocusNavigationDirection.First));
                }));
            };
        }
    }
}
