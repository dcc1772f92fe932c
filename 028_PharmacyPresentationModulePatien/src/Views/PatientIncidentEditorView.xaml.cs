/*
 * Code-behind for the incident editor: it builds its view model before loading XAML, re-applies
 * the date-time picker's template on every LanguageChangedEvent, and focuses that picker once the
 * control has loaded. It also writes an empty-date flag to the view model from the picker's
 * validation event.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Practices.Prism.Events;
using CommonServiceLocator;
using Pharmacy.Presentation.Module.Patient.Interface;
using Pharmacy.Presentation.Module.Patient.ViewModels;
using Pharmacy.Presentation.Helpers;
using Infrastructure.WPF.PrismEvent;
using Telerik.Windows.Controls;

namespace Pharmacy.Presentation.Module.Patient.Views
{
    public partial class PatientIncidentEditorView : UserControl
    {
        public PatientIncidentEditorView()
        {
            // Set before InitializeComponent so the XAML bindings find the view model as they are
            // created.
            DataContext = ViewModelCreator.TryCreateByInterface<IPatientIncidentEditorViewModel>();
            InitializeComponent();

            //Subscribe culture change event
            IEventAggregator eventAggregator = ServiceLocator.Current.GetInstance<IEventAggregator>();
            eventAggregator.GetEvent<LanguageChangedEvent>().Subscribe(LanguangeChanged);

            Loaded += (sender, args) =>
            {
                // Queued on the dispatcher so focus is requested after the Loaded handling rather
                // than during it.
                Dispatcher.BeginInvoke(new Action(() => { 
                IncidentDateTimePicker.Focus();
                }));
            };
        }

        private void IncidentDateTimePicker_Validation(object sender, RoutedEventArgs e)
        {
            var IncidentDateTimePicker = sender as RadDateTimePicker;
            // The flag is written only when the data context is this concrete view model type; any
            // other implementation is left untouched.
            var dataContext = DataContext as PatientIncidentEditorViewModel;
            if (IncidentDateTimePicker != null && dataContext != null)
            {
                dataContext.IsIncidentDateEmpty = string.IsNullOrEmpty(IncidentDateTimePicker.DateTimeText);
            }
        }

        #region Change Culture
        private void LanguangeChanged(LanguageChangedEvent languageChangedEvent)
        {
            var controlTemplate = IncidentDateTimePicker.Template;
            // Clearing and restoring the template makes the picker rebuild its visual tree.
            IncidentDateTimePicker.Template = null;
            IncidentDateTimePicker.Template = controlTemplate;
        }
        #endregion
    }
}
