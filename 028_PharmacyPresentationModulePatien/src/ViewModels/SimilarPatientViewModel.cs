/*
 * Backs a window that lists patients resembling a search and lets the user pick one or cancel. A
 * caller passes the patients and a callback to SetSimilarPatientData, which wraps each patient in
 * a SimilarPatientModel row for binding and keeps the callback. Select and Close both publish
 * CloseSimilarPatientSelectionEvent, then invoke the stored callback at most once, with either the
 * chosen patient or IsCancel, and clear it. The ApplicationInactiveEvent subscription runs the
 * same path as Close. The navigation overrides throw, so data arrives only through
 * SetSimilarPatientData.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using Infrastructure.Common.Exception;
using Pharmacy.DataContract.Common;
using Pharmacy.DataContract.Patient;
using Infrastructure.DataContract.Formatter;
using Infrastructure.DataContract.Helper;
using Microsoft.Practices.Prism.Commands;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Module.Patient.Interface;
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.Presentation.ViewModelService.Converter;
using Pharmacy.Presentation.ViewModelService.Navigation;
using Pharmacy.Presentation.ViewportManager;

namespace Pharmacy.Presentation.Module.Patient.ViewModels
{
    [TypeConverter(typeof(ViewModelConverter<SimilarPatientViewModel, ISimilarPatientViewModel>))]
    public class SimilarPatientViewModel : ContainerViewModel, ISimilarPatientViewModel
    {
        private readonly DelegateCommand _closeCommand;
        private readonly DelegateCommand _selectCommand;

        private ObservableCollection<SimilarPatientModel> _patientList;
        private SimilarPatientModel _selectedItem;

        /// <summary>
        /// Holds the caller's callback between SetSimilarPatientData and the user's choice. Being
        /// null once used is what limits each load to one response.
        /// </summary>
        private Action<SimilarPatientResponseDataContract> _similarPatientResponseCallBack;

        public ObservableCollection<SimilarPatientModel> PatientList
        {
            get { return _patientList; }
            set
            {
                _patientList = value;
                RaisePropertyChanged(() => PatientList);
            }
        }

        public SimilarPatientModel SelectedItem
        {
            get { return _selectedItem; }
            set
            {
                _selectedItem = value;
                RaisePropertyChanged(() => SelectedItem);
                // Select is enabled only while a row is selected, so the button's state is
                // re-evaluated on every selection change.
                _selectCommand.RaiseCanExecuteChanged();
            }
        }

        public SimilarPatientViewModel() : base(typeof(SimilarPatientViewModel).Name)
        {
            _closeCommand = new DelegateCommand(ExecuteClose);
            _selectCommand = new DelegateCommand(ExecuteSelect, SelectCanExecute);

            // Add as soon as possible in the event queue in case the window need to be close
            EventManager.Subscribe<ApplicationInactiveEvent>(e => ExecuteClose());
        }

        private bool SelectCanExecute()
        {
            // This guard matters because ExecuteSelect reads SelectedItem.PatientDataContract
            // without a null check.
            return SelectedItem != null;
        }

        private void ExecuteSelect()
        {
            // Request to close the window
            EventManager.Publish(new CloseSimilarPatientSelectionEvent());

            if (_similarPatientResponseCallBack != null)
            {
                _similarPatientResponseCallBack(new SimilarPatientResponseDataContract
                {
                    PatientSelected = SelectedItem.PatientDataContract
                });
                // Cleared after the call so a later Close, such as one raised by
                // ApplicationInactiveEvent, does not also report a cancel for the same request.
                _similarPatientResponseCallBack = null;
            }
        }

        private void ExecuteClose()
        {
            // Request to close the window
            EventManager.Publish(new CloseSimilarPatientSelectionEvent());

            // If no callback is pending, because it was already answered or never set, only the
            // close request is published.
            if (_similarPatientResponseCallBack != null)
            {
                _similarPatientResponseCallBack(new SimilarPatientResponseDataContract
                {
                    IsCancel = true
                });
                _similarPatientResponseCallBack = null;
            }
        }

        public DelegateCommand CloseCommand
        {
            get { return _closeCommand; }
        }

        public DelegateCommand SelectCommand
        {
            get { return _selectCommand; }
        }

        /// <summary>
        /// patients must not be null, since LINQ Select on a null array throws
        /// ArgumentNullException. An empty array simply gives an empty list.
        /// </summary>
        public void SetSimilarPatientData(PatientDataContract[] patients, 
                                                    Action<SimilarPatientResponseDataContract> actionToApply)
        {
            // Active is switched off and Loading on while the list and callback are replaced. Both
            // are set back at the end of the method.
            Active = false;
            Loading = true;

            ClearDirtyFlags();

            // Load patients
            PatientList = new ObservableCollection<SimilarPatientModel>(patients.Select(p => new SimilarPatientModel(p)).ToArray());

            // A new list leaves any earlier SelectedItem unrelated to the rows shown, so it is
            // cleared and the Select button's state is evaluated again here.
            SelectedItem = null;
            _selectCommand.RaiseCanExecuteChanged();

            // Clear action
            _similarPatientResponseCallBack = null;

            // With a null actionToApply no callback is kept, so Select and Close then only publish
            // the close event.
            if (actionToApply != null)
            {
                _similarPatientResponseCallBack = actionToApply;
            }

            Active = true;
            Loading = false;

        }

        protected override bool IsNavigationTarget(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
        {
            // Navigation into this view is refused by throwing RequestNavigateDeprecatedException
            // with this type and the request type.
            throw new RequestNavigateDeprecatedException(GetType(), requestType.ToString());
        }

        protected override NavigationResult OnNavigatedTo(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
        {
            throw new RequestNavigateDeprecatedException(GetType(), requestType.ToString());
        }

        /// <summary>
        /// Read-only row wrapper whose display strings are computed from the wrapped
        /// PatientDataContract on every get.
        /// </summary>
        public class SimilarPatientModel
        {
            private PatientDataContract _dataContract;

            public SimilarPatientModel(PatientDataContract dataContract)
            {
                _dataContract = dataContract;
            }

            public PatientDataContract PatientDataContract
            {
                get { return _dataContract; }
            }

            public string LastName
            {
                get { return _dataContract.LastName; }
            }

            public string FirstName
            {
                get { return _dataContract.FirstName; }
            }

            public string Gender
            {
                get { return EnumHelper.GetLocalizedText(_dataContract.Gender); }
            }

            public string BirthDate
            {
                // A missing birth date gives null. Otherwise the date is shown in the current
                // culture's short format.
                get { return _dataContract.BirthDate != null ? _dataContract.BirthDate.Value.ToShortDateString() : null; }
            }

            public string PHN
            {
                get
                {
                    // Takes the first PHN entry in collection order. A null or empty collection
                    // gives null.
                    if (_dataContract.PhnCollection != null && _dataContract.PhnCollection.Any())
                        return _dataContract.PhnCollection.First().Phn;
                    
                    return null;
                }
            }

            public string Phone
            {
                get 
                {
                    if (_dataContract.ContactInfoCollection != null && _dataContract.ContactInfoCollection.Any())
                    {
                        // Only a Permanent entry whose DefaultPhone equals 1 qualifies, and the
                        // first match wins. For example, a list holding just a Permanent entry
                        // with DefaultPhone 0 yields no phone. The number and extension are joined
                        // by PhoneNumberFormatter.
                        var contactInfo = _dataContract.ContactInfoCollection.FirstOrDefault(ci => ci.Entry.Category == CategoryContactInfo.Permanent && 
                                                                                           ci.Entry.DefaultPhone == 1);

                        if (contactInfo == null)
                            return null;

                        return PhoneNumberFormatter.GetFormattedPhoneNumberWithExtension(contactInfo.Entry.TypeValue, 
                                                                                          contactInfo.Entry.PhoneExtension);
                    }

                    return null;
                }
            }
        }
    }
}
