/*
 * Builds the phone section of a patient-file update screen. LoadData merges the patient's stored
 * personal phones with requested phone changes from a task payload into one list of item view
 * models. Update requests are paired with stored phones by id, and duplicate additions are
 * dropped. The list is shown grouped by phone type through a cached collection view. Checked
 * items, set one by one or all at once through ApplyAllRequestedChanges, decide what
 * AssignUpdateData writes into the workflow parameters.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using Microsoft.Practices.ObjectBuilder2;
using Pharmacy.Common;
using Pharmacy.DataContract.Common;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.TaskItem;
using Pharmacy.DataContract.Workflow;
using Pharmacy.Presentation.Module.Transaction.ViewModels.Interface;
using Pharmacy.Presentation.ViewModelService.Converter;
using Telerik.Windows.Controls;
using Infrastructure.Common.Extension;
using Infrastructure.Common.Helpers;
using Infrastructure.DataContract.Formatter;
using System.Windows.Data;

namespace Pharmacy.Presentation.Module.Transaction.ViewModels
{
    [TypeConverter(typeof(ViewModelConverter<UpdatePatientFilePhonesViewModel, IUpdatePatientFilePhonesViewModel>))]
    public class UpdatePatientFilePhonesViewModel : UpdatePatientFileBaseViewModel, IUpdatePatientFilePhonesViewModel
    {
        #region Fields

        private ObservableCollection<PatientFilePhoneItemViewModel> _patientPhones;
        private ListCollectionView _patientPhoneCollectionView;
        #endregion Fields

        #region Constructors

        /// <summary>
        /// Passes the type name to the base and starts with an empty list, so PatientPhones is
        /// never null before LoadData.
        /// </summary>
        public UpdatePatientFilePhonesViewModel()
            : base(typeof(UpdatePatientFilePhonesViewModel).Name)
        {
            PatientPhones = new ObservableCollection<PatientFilePhoneItemViewModel>();
        }

        public void LoadData(PatientDataContract patient, List<TaskItemPayloadPhoneDataContract> phoneList)
        {
            // A null or empty payload returns before anything changes, so the list and
            // HasPhoneRequestedChanges keep their previous state.
            if(phoneList == null || phoneList.Count == 0)
            {
                return;
            }

            // Stored personal phones are added only while HasPhoneRequestedChanges is false. Once
            // a load has found changes, later calls skip this step and only merge payload rows
            // into the list already held.
            if(!HasPhoneRequestedChanges)
            {
                // Load existing phone
                foreach(ContactInfoDataContract contactInfo in patient.Phones().Where(p => p.Entry?.ContactType == ContactTypeContactInfo.Personal))
                {
                    var phoneItem = new PatientFilePhoneItemViewModel
                    {
                        ParentViewModel = this,
                        LocalPhone = contactInfo
                    };

                    PatientPhones.Add(phoneItem);
                }
            }

            // Load requested changes
            foreach(TaskItemPayloadPhoneDataContract phone in phoneList)
            {

                // Check if exist in existing list. If yes, add it to update
                if(phone.AdtPatPhoneActionType == PhoneActionType.Update)
                {
                    // An update is matched by comparing the stored phone's unique id, as a string,
                    // with PatPhoneId. An update with no matching stored phone is dropped without
                    // a row.
                    var patPhoneExist =
                        PatientPhones.FirstOrDefault(p => p.LocalPhoneUniqueId.ToString() == phone.PatPhoneId);

                    if(patPhoneExist != null)
                    {
                        patPhoneExist.RequestedChangesPhone = phone;
                    }
                }
                else
                {
                    // Looks for an item whose own request is an Add with the same type, the same
                    // formatted number and the same extension. The payload number is stripped and
                    // then formatted so it compares with LocalPhoneNumber.
                    var addPhoneExist =
                        PatientPhones.FirstOrDefault(p => p.RequestedChangesPhone?.AdtPatPhoneActionType == PhoneActionType.Add
                                                          && p.LocalPhone?.Entry?.TypePhone == phone.PhoneType
                                                          && p.LocalPhoneNumber == PhoneNumberFormatter
                                                              .GetFormattedPhoneNumber(PhoneNumberHelper.StripPhoneNumber(phone.Phone),
                                                                  true)
                                                          && p.LocalPhoneExtension == phone.Extension);

                    if(addPhoneExist != null)
                    {
                        // Clearing the request here means the matched item no longer counts as
                        // having a requested change.
                        addPhoneExist.RequestedChangesPhone = null;
                    }
                    else
                    {
                        // Make sure it's not already "added" for multiple rows requested changes
                        // For better visibility and update, we don't want multiple line here
                        var existingPhoneWithSameTypeAndPhoneNumber =
                            PatientPhones.Any(p => p.RequestedChangesPhone?.PhoneType == phone.PhoneType
                                                   && p.RequestedChangesPhone?.Phone == phone.Phone
                                                   && (p.RequestedChangesPhone?.Extension ?? String.Empty) ==
                                                   (phone.Extension ?? String.Empty));

                        // The check above compares raw payload strings against rows already
                        // requested. This one compares against stored phones, normalising the
                        // payload number the same way, so an add that repeats a phone already on
                        // file creates no row.
                        var existingPhoneWithSameTypeAndPhoneNumberIntoDataBase =
                            PatientPhones.Any(p => p.LocalPhone?.Entry?.TypePhone == phone.PhoneType
                            && p.LocalPhoneNumber == PhoneNumberFormatter.GetFormattedPhoneNumber(PhoneNumberHelper.StripPhoneNumber(phone.Phone),true)
                            && (p.LocalPhoneExtension ?? String.Empty) == (phone.Extension ?? String.Empty));

                        // Both checks treat a null extension as empty. For example, two payload
                        // adds with the same type and number, one with a null extension and one
                        // with "", produce a single row.
                        if(!existingPhoneWithSameTypeAndPhoneNumber && !existingPhoneWithSameTypeAndPhoneNumberIntoDataBase)
                        {
                            // Create record
                            var phoneItem = new PatientFilePhoneItemViewModel
                            {
                                ParentViewModel = this,
                                RequestedChangesPhone = phone,
                            };

                            PatientPhones.Add(phoneItem);
                        }
                    }
                }
            }

            // Specific analysis to this model to ease to view usage later
            HasPhoneRequestedChanges = PatientPhones.Any(p => p.RequestedChangesPhone != null);
            // Lets a bound select-all control pick up the checked state of the newly loaded items.
            RaisePropertyChanged(() => ApplyAllRequestedChanges);
        }

        #endregion Constructors

        #region Public Properties

        /// <summary>
        /// Called after select-all changes and by RaiseApplyAllRequestedChanges, so the owner can
        /// re-evaluate MustShowNoChangeSelectedWarning.
        /// </summary>
        public Action MustShowNoChangeSelectedWarningChanged { get; set; }

        #endregion Public Properties

        #region IPatientFileBaseViewModel

        public override Boolean HasRequestedChanges()
        {
            // Item-level HasRequestedChanges is consulted only when the last load found requested
            // changes.
            if (HasPhoneRequestedChanges)
                return PatientPhones.Any(p => p.HasRequestedChanges);

            return false;
        }

        public override bool MustShowNoChangeSelectedWarning()
        {
            // Any on an empty sequence is false, so this also returns true when no item has a
            // requested change at all.
            var anyPhoneRequestedChange = PatientPhones.Where(p => p.HasRequestedChanges).Any(p => p.IsChecked);

            return !anyPhoneRequestedChange;
        }

        public override void AssignUpdateData(ref UpdateDirectPatientWorkflowParametersDataContract updateDirectPatientWorkflowParameters)
        {
            if(PatientPhones == null)
            {
                return;
            }

            // Checked Update items contribute their stored id, and items without one are skipped.
            // Checked Add items become new personal entries with the number stripped and only the
            // extension's digits kept.
            updateDirectPatientWorkflowParameters.PhonesToRemove = PatientPhones.Where(p => p.IsChecked && p.PhoneActionType == PhoneActionType.Update && p.LocalPhoneUniqueId != null).Select(p => p.LocalPhoneUniqueId.Value).ToList();
            updateDirectPatientWorkflowParameters.ContactInfoEntriesToAdd = PatientPhones.Where(p => p.IsChecked && p.PhoneActionType == PhoneActionType.Add).Select(p => new ContactInfoEntryDataContract
            {
                Category = CategoryContactInfo.Personal,
                TypePhone = p.PhoneType,
                TypeValue = PhoneNumberHelper.StripPhoneNumber(p.RequestedChangesPhone.Phone),
                PhoneExtension = p.RequestedChangesPhone.Extension.TakeOnlyDigits(),
            }).ToList();
        }


        #endregion IPatientFileBaseViewModel

        #region Public Methods

        public void ClearAll()
        {
            // Resetting HasPhoneRequestedChanges makes the next LoadData load stored phones again.
            PatientPhones.Clear();
            HasPhoneRequestedChanges = false;
            // Goes through the setter, so any remaining items with requests are unchecked and
            // change notifications fire.
            ApplyAllRequestedChanges = false;
        }

        #endregion Public Methods



        #region Properties

        public ObservableCollection<PatientFilePhoneItemViewModel> PatientPhones
        {
            get
            {
                return _patientPhones;
            }

            set
            {
                _patientPhones = value;
                RaisePropertyChanged(() => PatientPhones);
            }
        }

        public ListCollectionView PatientPhoneCollectionView
        {
            get
            {
                // The view is created once, over whichever collection PatientPhones holds at first
                // access.
                if(_patientPhoneCollectionView == null)
                {
                    _patientPhoneCollectionView = new ListCollectionView(PatientPhones);
                }

                // Grouping is cleared and re-added on every read, so the view always has exactly
                // one PhoneType group.
                _patientPhoneCollectionView.GroupDescriptions.Clear();

                _patientPhoneCollectionView.GroupDescriptions.Add(new PropertyGroupDescription("PhoneType"));

                return _patientPhoneCollectionView;
            }
        }

        public Boolean HasPhoneRequestedChanges { get; set; }

        public Boolean ApplyAllRequestedChanges
        {
            get
            {
                // True when every item with a requested change is checked. With no such items, All
                // returns true.
                return PatientPhones.Where(p => p.HasRequestedChanges).All(p => p.IsChecked);
            }

            set
            {
                // Only items with requested changes are toggled; stored phones with no request
                // keep their state.
                PatientPhones.ForEach(p =>
                {
                    if(p.HasRequestedChanges)
                    {
                        p.IsChecked = value;
                    }
                });

                // Notifying the view property makes the binding read it again, which rebuilds the
                // grouping.
                RaisePropertyChanged(() => PatientPhoneCollectionView);
                RaisePropertyChanged(() => ApplyAllRequestedChanges);

                if(MustShowNoChangeSelectedWarningChanged != null)
                {
                    MustShowNoChangeSelectedWarningChanged();
                }
            }
        }

        /// <summary>
        /// Raises the same notifications as the setter without changing any item, so item changes
        /// made elsewhere can refresh the select-all state and the warning.
        /// </summary>
        public void RaiseApplyAllRequestedChanges()
        {
            RaisePropertyChanged(() => ApplyAllRequestedChanges);

            if(MustShowNoChangeSelectedWarningChanged != null)
            {
                MustShowNoChangeSelectedWarningChanged();
            }
        }

        #endregion Properties
    }
}
