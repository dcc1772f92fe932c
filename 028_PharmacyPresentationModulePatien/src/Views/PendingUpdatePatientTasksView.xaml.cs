/*
 * Code-behind that creates the pending patient-update view model as the data context and focuses
 * SynchronizeButton when the control loads.
 */
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Module.Patient.ViewModels;
using System;
using System.Windows;
using System.Windows.Controls;

namespace Pharmacy.Presentation.Module.Patient.Views
{
    public partial class PendingUpdatePatientTasksView : UserControl
    {
        public PendingUpdatePatientTasksView()
        {
            InitializeComponent();
            DataContext = ViewModelCreator.TryCreate<PendingUpdatePatientTasksViewModel>();
            // BeginInvoke defers the Focus call until after the work already queued when Loaded
            // fires.
            Loaded += (sender, args) => Dispatcher.BeginInvoke(new Action(() => { SynchronizeButton.Focus(); }));
        }
    }
}
