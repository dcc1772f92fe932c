/*
 * Code-behind for the vaccination editor control, handling view-only concerns while the view
 * model, reached through DataContext as IPatientVaccinationEditorViewModel, holds the data.
 * Outside the designer, the constructor subscribes to the Prism language-changed event through the
 * event aggregator from the service locator. Once loaded, the control scrolls to the top and moves
 * keyboard focus to the field the view model names. The remaining handlers are attached in markup:
 * they flag an empty administration date, cap combo box text length, clear leftover search text
 * and turn zero entries in the numeric boxes into other values when focus leaves.
 */
using System.Windows.Controls;
using Telerik.Windows.Controls;
using System.Windows;
using System;
using Infrastructure.WPF.PrismEvent;
using Pharmacy.Presentation.Module.Patient.Interface;
using Microsoft.Practices.Prism.Events;
using CommonServiceLocator;
using Infrastructure.WPF.Helpers;
using System.Windows.Input;
using Infrastructure.WPF.NumericTextBoxControl;

namespace Pharmacy.Presentation.Module.Patient.Views
{
    /// <summary>
    /// Interaction logic for PatientVaccinationEditorViewControl.xaml
    /// </summary>
    public partial class PatientVaccinationEditorViewControl : UserControl
    {
        public PatientVaccinationEditorViewControl()
        {
            InitializeComponent();

            // Only outside design mode is the service locator queried and the subscription made.
            if (!UI.IsInDesignMode)
            {
                var eventAggregator = ServiceLocator.Current.GetInstance<IEventAggregator>();

                eventAggregator.GetEvent<LanguageChangedEvent>().Subscribe(LanguangeChanged);
            }

            // Both actions are queued on the dispatcher rather than run directly, so they execute
            // after this handler returns, in queue order: scroll first, then focus.
            this.Loaded += (a, b) => {
                this.Dispatcher.BeginInvoke(new Action(() =>
                {
                    PatientVaccinationScrollViewer.ScrollToHome();
                }));

                this.Dispatcher.BeginInvoke(new Action(() =>
                {
                    var viewModel = this.DataContext as IPatientVaccinationEditorViewModel;

                    if(viewModel!= null)
                    {
                        // LotNumber and AdminSite select those fields; any other value goes to the
                        // administration date picker, as does a DataContext that is not the view
                        // model.
                        switch (viewModel.Focus)
                        {
                            case PatientVaccinationEditorFocus.LotNumber:
                                {
                                    this.LotNumberTextBox.Focus();
                                    break;
                                }
                            case PatientVaccinationEditorFocus.AdminSite:
                                {
                                    this.AdministrationSiteSearchView.Focus();
                                    break;
                                }
                            default:
                                {
                                    this.AdministrationDateTimePicker.Focus();
                                    break;
                                }
                        }
                    }
                    else
                    {
                        this.AdministrationDateTimePicker.Focus();
                    }
                }));
            };
        }

        /// <summary>
        /// Clearing the picker's template and then restoring the same one makes WPF discard and
        /// rebuild its visual tree.
        /// </summary>
        void LanguangeChanged(LanguageChangedEvent languageChangedEvent)
        {
            var template = this.AdministrationDateTimePicker.Template;
            this.AdministrationDateTimePicker.Template = null;
            this.AdministrationDateTimePicker.Template = template;
        }

        private void LostFocusValidation(object sender, RoutedEventArgs e)
        {
            IPatientVaccinationEditorViewModel vm = this.DataContext as IPatientVaccinationEditorViewModel;

            if (vm == null)
                return;


            // Null or empty date text sets the error; any other text clears it, even if it does
            // not parse as a date.
            vm.HasValidationError = string.IsNullOrEmpty((sender as RadDateTimePicker).DateTimeText);
        }

        private void OnComboBoxGotFocus(object sender, RoutedEventArgs e)
        {
            if (sender != null)
            {
                var combo = sender as ComboBox;
                if (combo != null)
                {
                    // Forces a layout pass so the template is applied and its named part can be
                    // found.
                    combo.UpdateLayout();

                    var editText = combo.Template.FindName("PART_EditableTextBox", combo) as TextBox;

                    // Editable text is capped at 200 characters; a combo whose template lacks that
                    // part is left unchanged.
                    if (editText != null)
                        editText.MaxLength = 200;
                }
            }
        }

        private void VaccineTypeAutoCompleteBox_LostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            // Clearing the search text on focus loss keeps a partly typed query from remaining in
            // the box.
            VaccineTypeAutoCompleteBox.SearchText = string.Empty;
        }

        private void BoosterPeriodNumericTextBox_PreviewLostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            if (sender != null)
            {
                var numeric = sender as NumericTextBox;
                // Only the exact text "0" is cleared; for example, "00" or "5" stay as typed.
                if (numeric != null && numeric.Text == "0")
                {
                    numeric.Text = null;
                }
            }
        }

        private void DoseNumberNumericTextBox_PreviewLostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            if (sender != null)
            {
                var numeric = sender as NumericTextBox;
                if (numeric != null && numeric.Text == "0")
                {
                    // A typed "0" becomes "1", while any other text is left as typed.
                    numeric.Text = "1";
                }
            }
        }
    }
}
