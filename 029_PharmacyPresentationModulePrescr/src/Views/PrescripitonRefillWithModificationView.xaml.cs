using System;
using System.Windows;
using System.Windows.Controls;
using Pharmacy.Presentation.Module.Prescription.ViewModels;
using Pharmacy.Presentation.Helpers;

namespace Pharmacy.Presentation.Module.Prescription.Views
{
    /// <summary>
    /// Interaction logic for PrescriptionRefillWithModificationView.xaml
    /// </summary>
    public partial class PrescriptionRefillWithModificationView : UserControl
    {
        public PrescriptionRefillWithModificationView()
        {
            InitializeComponent();

            // TryCreate may yield null, so the DataContext can be null and the FocusOkButton hook
            // below is then skipped.
            var viewModel = ViewModelCreator.TryCreate<PrescriptionRefillWithModificationViewModel>();
            DataContext = viewModel;

            // Ensure the control has keyboard focus when it's visible
            Loaded += (sender, args) =>
            {
                // Deferred through the dispatcher so focus is set after layout completes; calling
                // Focus directly in Loaded can be lost.
                Dispatcher.BeginInvoke(new Action(() =>
                {
                    ServiceDatePicker.Focus();
                }));
            };

            // Subscribe to the FocusOkButton so we can focus on the OK button when the hook is called
            if (viewModel != null) viewModel.FocusOkButton += () => { FocusOk(); };
        }

        private void FocusOk()
        {
            // The null check guards against the hook firing before InitializeComponent has set the
            // named button.
            if (OkButton != null) OkButton.Focus();
        }
    }
}
