/*
 * Code-behind for the schedule list parameters view. It sets the DataContext through
 * ViewModelCreator and moves keyboard focus to the view's first focusable element once the view is
 * loaded. It also intercepts key presses so that Enter runs the view model's OK command through
 * ViewHelper.SaveOnEnter.
 */
using Infrastructure.DataContract;
using Pharmacy.Presentation.Container.Interface.Prescription;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Module.Prescription.ViewModels;
using System.Windows;
using System.Windows.Input;
namespace Pharmacy.Presentation.Module.Prescription.Views
{
    /// <summary>
    /// Interaction logic for PrescriptionScheduleListParametersView.xaml
    /// </summary>
    public partial class PrescriptionScheduleListParametersView
    {
        public PrescriptionScheduleListParametersView()
        {
            InitializeComponent();
            //ViewModel for Preview to show sample data or null for production ...
            DataContext = ViewModelCreator.TryCreate<PrescriptionScheduleListParametersViewModel>();

            Loaded += (a, b) =>
            {
                // Focus is queued on the dispatcher, so it moves after the Loaded handler returns
                // rather than inside it.
                Dispatcher.BeginInvoke(new System.Action
                    (
                        () =>
                        {
                            MoveFocus(new TraversalRequest(FocusNavigationDirection.First));
                        }
                    )
                );
            };

            PreviewKeyDown += OnPreviewKeyDown;
        }

        private void OnPreviewKeyDown(object sender, KeyEventArgs e)
        {
            // If the DataContext is not this view model type (for example, null), keys pass
            // through untouched and Enter does nothing special.
            if (DataContext is PrescriptionScheduleListParametersViewModel vm)
                e.Handled = ViewHelper.SaveOnEnter(e, OkButton, vm.OkCommand.CanExecute, vm.OkCommand.Execute);
        }
    }
}
