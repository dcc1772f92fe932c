using Pharmacy.Presentation.Behaviors;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Module.Patient.ViewModels;
using System;
using System.Windows.Controls;
using System.Windows.Input;

namespace Pharmacy.Presentation.Module.Patient.Views
{
    /// <summary>
    /// Interaction logic for PatientPharmacyLinkNewCodeView.xaml
    /// </summary>
    public partial class PatientPharmacyLinkNewCodeView : UserControl
    {
        public PatientPharmacyLinkNewCodeView()
        {
            // The view model is assigned before InitializeComponent, so the XAML bindings resolve
            // against it as soon as they are built.
            DataContext = ViewModelCreator.TryCreate<PatientPharmacyLinkNewCodeViewModel>();

            // The focus move below is queued instead of run inside Loaded, so it happens after
            // loading has finished and the focus system has settled.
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
