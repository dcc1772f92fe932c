/*
 * Moves keyboard focus around the pricing details panel. Each time the panel becomes visible, a
 * deferred pass focuses the retail cost box when the PrescriptionViewModel enables detail pricing.
 * Check box and claim lock clicks hand focus back to the clicked control.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Module.Prescription.ViewModels;
using Pharmacy.Presentation.ViewModels;

namespace Pharmacy.Presentation.Module.Prescription.Views
{
    /// <summary>
    /// Interaction logic for PrescriptionPricingDetails.xaml
    /// </summary>
    public partial class PrescriptionPricingDetails
    {
        public PrescriptionPricingDetails()
        {
            InitializeComponent();

            IsVisibleChanged += PrescriptionPricingDetails_IsVisibleChanged;
        }

        private void PrescriptionPricingDetails_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            bool newValue = (bool)e.NewValue;
            bool oldValue = (bool)e.OldValue;

            // Only a hidden-to-visible change starts the pass; becoming hidden does nothing.
            if (newValue && !oldValue)
            {
                // Deferred through the dispatcher so focus moves after the visibility change
                // completes, not inside the event handler.
                Dispatcher.BeginInvoke(new Action(delegate
                {
                    // Focus lands on the last focusable element first, so it stays there when
                    // DataContext is not a PrescriptionViewModel or detail pricing is off.
                    this.MoveFocus(new TraversalRequest(FocusNavigationDirection.Last));
                    PrescriptionViewModel viewModel = DataContext as PrescriptionViewModel;
                    if (viewModel != null && viewModel.IsDetailPricingEnabled)
                    {
                        RetailCostRxTextBox.Focus();   
                    }
                }));
            }
        }

        private void CheckBox_OnCheckedChanged(object sender, RoutedEventArgs e)
        {
            // Queued at Input priority with the sender as argument, so FocusElement runs after the
            // current click is processed.
            Dispatcher.BeginInvoke(new Action<object>(FocusElement), System.Windows.Threading.DispatcherPriority.Input, sender);
        }

        private void IsToClaimLock_OnClick(object sender, RoutedEventArgs e)
        {
            Dispatcher.BeginInvoke(new Action<object>(FocusElement), System.Windows.Threading.DispatcherPriority.Input, sender);
        }

        private void FocusElement(object sender)
        {
            // Senders that are not UIElements are ignored.
            UIElement senderUiElement = sender as UIElement;
            if (senderUiElement != null)
                senderUiElement.Focus();
        }
    }
}
