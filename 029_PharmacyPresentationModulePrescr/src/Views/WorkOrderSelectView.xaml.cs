/*
 * Code-behind for a work order selection view that sets its view model as data context and focuses
 * the first tab-order element once loaded; it registers no key handler.
 */
using System;
using System.Windows;
using System.Windows.Input;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Module.Prescription.ViewModels;

namespace Pharmacy.Presentation.Module.Prescription.Views
{
    /// <summary>
    /// Interaction logic for WorkOrderSelectView.xaml
    /// </summary>
    public partial class WorkOrderSelectView 
    {
        public WorkOrderSelectView()
        {
            // Assigned before InitializeComponent, so the view model is already in place while the
            // markup loads.
            DataContext = ViewModelCreator.TryCreate<WorkOrderSelectViewModel>();            
            InitializeComponent();
            Loaded += (a,b) => Dispatcher.BeginInvoke(new Action(() => MoveFocus(new System.Windows.Input.TraversalRequest(FocusNavigationDirection.First))));
        }
    }
}
