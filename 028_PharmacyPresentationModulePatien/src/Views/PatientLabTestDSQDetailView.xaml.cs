/*
 * Code-behind for a lab test detail view. The constructor sets a view model from ViewModelCreator
 * as the DataContext. On Loaded, it queues two actions that scroll the viewer to the top and move
 * focus to the first focusable element.
 */
using System;
using Infrastructure.WPF.Extension;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Module.Patient.ViewModels;
using System.Windows.Input;

namespace Pharmacy.Presentation.Module.Patient.Views
{
    /// <summary>
    /// Interaction logic for PatientLabTestDSQDetailView.xaml
    /// </summary>
    public partial class PatientLabTestDSQDetailView
    {
        public PatientLabTestDSQDetailView()
        {
            InitializeComponent();
            DataContext = ViewModelCreator.TryCreate<PatientLabTestDSQDetailViewModel>();
            // BeginInvoke queues each action on the dispatcher instead of running it inside the
            // Loaded handler itself.
            Loaded += (obj, e) => Dispatcher.BeginInvoke(new Action(() =>
            {
                PatientLabTestDSQDetailScrollViewer.ScrollToHome();
            }));
            Loaded += (obj, e) => Dispatcher.BeginInvoke(new Action(() =>
            {
                MoveFocus(new TraversalRequest(FocusNavigationDirection.First));
            }));
        }
    }
}
