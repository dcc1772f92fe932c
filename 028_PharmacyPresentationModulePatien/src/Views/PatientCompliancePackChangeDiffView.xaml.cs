using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Module.Patient.ViewModels;
using System;
using System.Windows.Controls;
using System.Windows.Input;

namespace Pharmacy.Presentation.Module.Patient.Views
{
    /// <summary>
    /// Interaction logic for PatientCompliancePackChangeDiffView.xaml
    /// </summary>
    public partial class PatientCompliancePackChangeDiffView : UserControl
    {
        public PatientCompliancePackChangeDiffView()
        {
            // The view model is assigned before InitializeComponent, so the bindings built from
            // the XAML find their source as soon as they are created.
            DataContext = ViewModelCreator.TryCreate<PatientCompliancePackChangeDiffViewModel>();

            // The focus request below is queued on the dispatcher instead of running inside
            // Loaded, so it runs only after the Loaded handlers have returned.
            InitializeComponent();

            // We shouldn't need this, but for whatever reason the first item in the view gets overwritten
            //  by the focus system marking a row as _visually_ focused _without_ it truly having focus, losing
            //  the visible focus on our intended control.
            //
            // For a WPF UI, we can just focus the first element after the view is loaded.
            Loaded += (a, b) => 
                Dispatcher.BeginInvoke(new Action(() =>
                            MoveFocus(
                                        new TraversalRequest(
                                            FocusNavigationDirection.First
                                            )
                                        )
                                    ));


        }
    }
}
