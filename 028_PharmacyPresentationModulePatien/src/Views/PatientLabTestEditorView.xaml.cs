/*
 * Code-behind for the patient lab test editor view. The constructor gets a view model from
 * ViewModelCreator, hooks its ValidateError event, subscribes to language changes and sets the
 * view model as DataContext. Once the view loads, focus moves to the first field still needing
 * input. Validation state is pushed back into the view model whenever it raises ValidateError or
 * the lost-focus handler runs.
 */
#region

using System;
using System.Windows;
using System.Windows.Controls;
using Infrastructure.WPF.PrismEvent;
using Microsoft.Practices.Prism.Events;
using CommonServiceLocator;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Module.Patient.Interface;

#endregion

namespace Pharmacy.Presentation.Module.Patient.Views {
    /// <summary>
    /// Interaction logic for PatientLabTestEditorView.xaml
    /// </summary>
    public partial class PatientLabTestEditorView {
        public PatientLabTestEditorView() {
            InitializeComponent();

            var patientLabTestEditorViewModel = ViewModelCreator.TryCreateByInterface<IPatientLabTestEditorViewModel>();
            // If no view model is created, DataContext stays null and OnValidateError returns
            // early.
            if (patientLabTestEditorViewModel != null) {
                patientLabTestEditorViewModel.ValidateError += OnValidateError;
            }

            var eventAggregator = ServiceLocator.Current.GetInstance<IEventAggregator>();
            eventAggregator.GetEvent<LanguageChangedEvent>().Subscribe(LanguageChanged);

            DataContext = patientLabTestEditorViewModel;

            // BeginInvoke queues the focus choice to run after the Loaded handler. The order is
            // type list if nothing is selected, then the date picker if its text is empty,
            // otherwise the primary value box.
            Loaded += (sender, e) => Dispatcher.BeginInvoke((Action) (() => {
                if (ComboLabTestTypeList.SelectedItem == null) {
                    ComboLabTestTypeList.Focus();
                }
                else if (string.IsNullOrEmpty(LabTestDateTimePicker.DateTimeText)) {
                    LabTestDateTimePicker.Focus();
                }
                else {
                    LabTestPrimaryValueResultTextBox.Focus();
                }
            }));
        }

        /// <summary>
        /// Only the date text and the two sub-value boxes are checked; the primary value box is
        /// not.
        /// </summary>
        private void OnValidateError() {
            if ((DataContext as IPatientLabTestEditorViewModel) == null) {
                return;
            }
            (DataContext as IPatientLabTestEditorViewModel).HaveValidationError =
                string.IsNullOrEmpty(LabTestDateTimePicker.DateTimeText) ||
                Validation.GetHasError(LabTestPrimarySubValue1ResultTextBox) ||
                Validation.GetHasError(LabTestPrimarySubValue2ResultTextBox);
        }

        private void LanguageChanged(LanguageChangedEvent languageChangedEvent) {
            // Clearing and restoring the Template makes the picker rebuild its visual tree before
            // the new culture is applied.
            var template = LabTestDateTimePicker.Template;
            LabTestDateTimePicker.Template = null;
            LabTestDateTimePicker.Template = template;
            LabTestDateTimePicker.Culture = languageChangedEvent.CultureInfo;
        }

        private void LostFocusValidation(object sender, RoutedEventArgs e) {
            OnValidateError();
        }
    }
}
