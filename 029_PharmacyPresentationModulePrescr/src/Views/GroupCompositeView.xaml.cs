/*
 * Code-behind for a user control that gets its data context from a view model built through a
 * model factory, and moves keyboard focus into the PrescriptionClaimingWaive element whenever that
 * element's visibility changes and it is showing.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Module.Prescription.CompositeViewModels;

namespace Pharmacy.Presentation.Module.Prescription.Views
{
    public partial class GroupCompositeView : UserControl
    {
        public GroupCompositeView()
        {
            InitializeComponent();

            this.DataContext = ViewModelCreator.TryCreateWithModelFactory<GroupCompositeViewModel>();
        }

        private void OnPrescriptionClaimingWaiveIsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // The focus move is queued on the dispatcher at Input priority instead of running
            // inside the change handler, so it runs after this notification finishes.
            this.Dispatcher.BeginInvoke(new Action(this.FocusPrescriptionClaimingWaivePopup), DispatcherPriority.Input);
        }

        private void FocusPrescriptionClaimingWaivePopup()
        {
            // Visibility is checked again because the handler fires on hiding as well as showing,
            // and the state may change before the queued call runs.
            if (PrescriptionClaimingWaive.IsVisible)
            {
                PrescriptionClaimingWaive.MoveFocus(new System.Windows.Input.TraversalRequest(
                    System.Windows.Input.FocusNavigationDirection.Next));
            }
        }
    }
}
