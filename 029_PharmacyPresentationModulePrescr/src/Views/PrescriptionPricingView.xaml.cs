using System;
using System.Windows;
using System.Windows.Input;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Module.Prescription.ViewModels;

namespace Pharmacy.Presentation.Module.Prescription.Views
{
    /// <summary>
    /// Interaction logic for PrescriptionPricingView.xaml.
    /// </summary>
    public partial class PrescriptionPricingView
    {
        /// <summary>
        /// Initializes a new instance of the PrescriptionPricingView class.
        /// </summary>
        public PrescriptionPricingView()
        {
            InitializeComponent();
        }

        #region Methods

        /// <summary>
        /// On the PricingDetails popup visible change, we try to focus on the popup.
        /// </summary>
        /// <param name="sender">Object sending the event.</param>
        /// <param name="e">The data related to this event.</param>
        private void OnPricingDetailsPopupIsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Queued at Input priority, which runs after pending layout, render and Loaded work,
            // so the popup content is ready to take focus when this runs.
            Dispatcher.BeginInvoke(new Action(FocusTheTranslationPopup), System.Windows.Threading.DispatcherPriority.Input);
        }

        /// <summary>
        /// We focus on the PrescriptionPricingDetails.
        /// </summary>
        private void FocusTheTranslationPopup()
        {
            // The handler fires on hiding as well as showing, and the popup may close before the
            // queued call runs.
            if (PrescriptionPricingDetails.IsVisible)
            {
                // Next moves focus to the first focusable control inside the details.
                PrescriptionPricingDetails.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
            }
        }
        #endregion Methods
    }
}
