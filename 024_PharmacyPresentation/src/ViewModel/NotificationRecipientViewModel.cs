/*
 * Builds the editable list of notification recipient rows for one reference type. It merges the
 * patient's own e-mail and mobile phones with previously stored recipients, and turns the rows
 * back into recipient data contracts and patient-file contact entries. LoadData sets the patient
 * and the row collection that the other members read. Each row is resolved through the view model
 * factory with this view model as its parent, and its PropertyChanged is wired back here. Any edit
 * therefore removes blank rows and keeps exactly one blank insert row at the end of the list.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Pharmacy.Presentation.ViewModel.Interface;
using Pharmacy.Presentation.Container;
using Pharmacy.DataContract.Notification;
using Unity;
using Unity.Resolution;
using Microsoft.Practices.ObjectBuilder2;
using Pharmacy.DataContract.Notification.Enum;
using Pharmacy.DataContract.Patient;
using Infrastructure.DataContract;
using Pharmacy.DataContract.Common;

namespace Pharmacy.Presentation.ViewModel
{
	public class NotificationRecipientViewModel : ContainerViewModel, INotificationRecipientViewModel
	{
		/// <summary>
		/// Fixed at construction. It is stamped onto recipient contracts built by
		/// CreateNotificationRecipientDataContract and decides whether Header returns text.
		/// </summary>
		private readonly NotificationRecipientReferenceType _recipientReferenceType;
		/// <summary>
		/// Set by LoadData and may be null; the visibility flags and CanSaveEmailToPatientFile test
		/// for null before using it.
		/// </summary>
		private PatientDataContract _patient;
		private ObservableCollection<NotificationRecipientItemViewModel> _notificationRecipientList;

		public event EventHandler SaveCommandCanExecuteRefreshEvent;

		public NotificationRecipientViewModel(NotificationRecipientReferenceType recipientReferenceType)
			: base(typeof(NotificationRecipientViewModel).Name)
		{
			_recipientReferenceType = recipientReferenceType;
		}

		#region Public Properties
		public ObservableCollection<NotificationRecipientItemViewModel> NotificationRecipientList
		{
			get { return _notificationRecipientList; }

			set
			{
				_notificationRecipientList = value;
				RaisePropertyChanged(() => NotificationRecipientList);
			}
		}

		public string Header
		{
			get
			{
				// Only the WorkOrder reference type has a header; every other type yields null.
				if (_recipientReferenceType == NotificationRecipientReferenceType.WorkOrder)
					return Resources.NotificationRecipientViewModel.ReferenceTypeWorkOrder_Header;
				return null;
			}
		}

		/// <summary>
		/// Shown when the PharmacyLink patient network configuration exists and the patient-portal
		/// preferences message is not shown instead.
		/// </summary>
		public bool IsCyvivexNotificationPreferencesVisible => !IsPatientPortalNotificationPreferencesInformationVisible && ViewModelFactory.ApplicationContext.HasPharmacyLinkPatientNetworkThirdPartyConfiguration();

		/// <summary>
		/// The warning appears if either the configuration is missing or the on-demand PharmacyLink
		/// portal service is inactive.
		/// </summary>
		public bool IsInactivePharmacyLinkWarningVisible => !ViewModelFactory.ApplicationContext.HasPharmacyLinkPatientNetworkThirdPartyConfiguration() || 
		                                                    !ViewModelFactory.ApplicationContext.IsOnDemandServiceActive(Infrastructure.DataContract.Enum.OnDemandService.PatientPortalPharmacyLink);

        /// <summary>
        /// False when no patient has been set by LoadData.
        /// </summary>
        public bool IsPatientPortalNotificationPreferencesInformationVisible => !IsInactivePharmacyLinkWarningVisible &&
                                                                                _patient != null &&
                                                                                !_patient.CanCustomizeNotifications();
        #endregion

        #region Public Methods
        public void LoadData(List<NotificationRecipientDataContract> notificationRecipientList, PatientDataContract patient)
		{
			_patient = patient;
			var notificationRecipientItemList = new ObservableCollection<NotificationRecipientItemViewModel>();
		    // Rows from the patient file are offered only when there is a patient, the
		    // PharmacyLink configuration exists, and the patient can customize notifications.
		    if (_patient != null &&
		        ViewModelFactory.ApplicationContext.HasPharmacyLinkPatientNetworkThirdPartyConfiguration() &&
		        _patient.CanCustomizeNotifications())
		    {
		        if (_patient.HasEmail(true))
		        {
		            // The e-mail row is read-only and starts checked only if the patient has given
		            // e-mail consent.
		            var email = CreateNotificationRecipientItemViewModel(
		                CreateNotificationRecipientDataContract(_patient.Email(),
		                    NotificationRecipientType.Email),
		                _patient.HasReceivedEmailConsent(), true);
		            notificationRecipientItemList.Add(email);
		        }
		        // Each mobile phone gets a read-only SMS row whose checked state follows that
		        // phone's own consent flag.
		        foreach (var mobilPhone in _patient.MobilePhones(true))
		        {
		            var phone = CreateNotificationRecipientItemViewModel(
		                CreateNotificationRecipientDataContract(mobilPhone.TypeValue,
		                    NotificationRecipientType.Sms), mobilPhone.HasReceivedNotificationConsent,
		                true);
		            notificationRecipientItemList.Add(phone);
		        }
		    }
		    // With stored recipients, the stored list wins over consent. Example: patient rows are
		    // e-mail a@x and SMS 555 and the stored list holds only SMS 555. The e-mail row ends
		    // unchecked, while the SMS row is checked and takes the stored UniqueId. With a null
		    // list the patient rows keep their consent-based state.
		    if (notificationRecipientList != null)
			{
			    foreach (var nr in notificationRecipientItemList)
			    {
			        nr.IsChecked = false;
			    }
			    foreach (var notificationRecipient in notificationRecipientList)
				{
					// The match needs both the same recipient type and an identical recipient
					// string.
					var item = notificationRecipientItemList.FirstOrDefault(nr =>
                        nr.NotificationRecipientType == notificationRecipient.RecipientType &&
                        nr.Recipient == notificationRecipient.Recipient);
					if (item != null)
					{
						item.NotificationRecipient.UniqueId = notificationRecipient.UniqueId;
						item.IsChecked = true;
					}
					else
					{
						// A stored recipient not found among the patient rows becomes a checked,
						// editable row.
						var notificationRecipientItem = CreateNotificationRecipientItemViewModel(notificationRecipient, true, false);
						notificationRecipientItemList.Add(notificationRecipientItem);
					}
				}
			}
			// The blank insert row is always appended after every other row.
			notificationRecipientItemList.Add(CreateNotificationRecipientItemInsertLine());
			NotificationRecipientList = notificationRecipientItemList;
			// An empty property name tells bindings that every property changed, so the computed
			// visibility flags re-evaluate against the new patient.
			RaisePropertyChanged(string.Empty);
		}

		public List<NotificationRecipientDataContract> GetDataContracts()
		{
			// Returns null before LoadData. Otherwise only rows reporting IsSaveable contribute
			// their contracts.
			return NotificationRecipientList?.Where(nr => nr.IsSaveable).Select(nr => nr.NotificationRecipient).ToList();
		}

		public bool IsValid()
		{
			// With no list there is nothing to check. Unchecked rows are ignored, so an invalid
			// but unchecked row does not block validity.
			return NotificationRecipientList == null ||
			       NotificationRecipientList.Where(nr => nr.IsChecked).All(nr => nr.IsRecipientValid);
		}

		public List<ContactInfoEntryDataContract> GetSaveToPatientFileContactInfoEntries()
		{
			if (NotificationRecipientList == null)
				return null;
			var contactInfoEntries = new List<ContactInfoEntryDataContract>();
		    // Every SMS row not marked DoNotSave becomes a cell phone entry. Consent is set only
		    // for SaveAndEnableNotifications.
		    var contactInfoEntryPhoneList = NotificationRecipientList.Where(nr =>
		        nr.NotificationRecipientTypeSaveToPatientFile != NotificationRecipientTypeSaveToPatientFile.DoNotSave &&
		        nr.NotificationRecipientType == NotificationRecipientType.Sms);
            contactInfoEntries.AddRange(contactInfoEntryPhoneList.
		        Select(nr => new ContactInfoEntryDataContract
		        {
		            Category = CategoryContactInfo.Phone,
		            TypePhone = TypePhoneContactInfo.Cell,
		            TypeValue = nr.Recipient,
		            HasReceivedNotificationConsent = nr.NotificationRecipientTypeSaveToPatientFile ==
		                                             NotificationRecipientTypeSaveToPatientFile.SaveAndEnableNotifications
		        }).ToList()
		    );

		    // Only the first e-mail row marked for saving is used. CanSaveEmailToPatientFile stops
		    // a second one from being marked.
		    var notificationRecipientEmail = NotificationRecipientList.FirstOrDefault(nr =>
		        nr.NotificationRecipientTypeSaveToPatientFile != NotificationRecipientTypeSaveToPatientFile.DoNotSave &&
		        nr.NotificationRecipientType == NotificationRecipientType.Email);
		    if (notificationRecipientEmail != null)
		    {
		        contactInfoEntries.Add(new ContactInfoEntryDataContract
		        {
		            Category = CategoryContactInfo.Email,
		            TypeEmail = TypeEmailContactInfo.Home,
		            TypeValue = notificationRecipientEmail.Recipient,
		            HasReceivedNotificationConsent = notificationRecipientEmail.NotificationRecipientTypeSaveToPatientFile ==
		                                             NotificationRecipientTypeSaveToPatientFile.SaveAndEnableNotifications
		        });
		    }
            return contactInfoEntries;
		}
		#endregion

		#region Event Methods
		private NotificationRecipientItemViewModel CreateNotificationRecipientItemViewModel(NotificationRecipientDataContract notificationRecipient, bool isChecked, bool isReadOnly)
		{
			// Unity matches each ParameterOverride by constructor parameter name, so these names
			// must stay in step with the row view model's constructor.
			var notificationRecipientItem = GetViewModelFactory<NotificationRecipientItemViewModel>(true, new ParameterOverride("notificationRecipient", notificationRecipient), new ParameterOverride("isChecked", isChecked), new ParameterOverride("isReadOnly", isReadOnly), new ParameterOverride("parentViewModel", this)).Value;
			notificationRecipientItem.PropertyChanged += NotificationRecipientItemViewModelPropertyChanged;
			return notificationRecipientItem;
		}

		private NotificationRecipientItemViewModel CreateNotificationRecipientItemInsertLine()
		{
			// The insert row is an unchecked, editable row over an empty contract; no reference
			// type or recipient type is set here.
			return CreateNotificationRecipientItemViewModel(new NotificationRecipientDataContract(), false, false);
		}

		private void NotificationRecipientItemViewModelPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			// Pruning runs before the insert check so the check sees the true last row once blank
			// rows are gone.
			RemoveEmptyNotificationRecipientLines();
			AddNotificationRecipientInsertLine(true);
		}

		private void RemoveEmptyNotificationRecipientLines()
		{
			if (NotificationRecipientList == null)
				return;
			var focusLastItem = false;
			var moveToPreviousRow = true;
			// Repeatedly removes the first blank row that is not the last row, stopping once none
			// remains. Example: [a, "", b, ""] loses its second row, then the next blank found is
			// the last row, so [a, b, ""] is left.
			do
			{
				var emptyItem = NotificationRecipientList.FirstOrDefault(nr =>
					string.IsNullOrWhiteSpace(nr.Recipient));
				if (emptyItem != null && emptyItem != NotificationRecipientList.LastOrDefault())
				{
					NotificationRecipientList.Remove(emptyItem);
					focusLastItem = true;
				}
				else
					moveToPreviousRow = false;
			} while (moveToPreviousRow);
			if (focusLastItem)
			{
				var lastItem = NotificationRecipientList.LastOrDefault();
				if (lastItem != null)
				{
					// Setting false then true makes the value change even when the last row was
					// already focused.
					lastItem.IsFocused = false;
					lastItem.IsFocused = true;
				}
			}
		}

		private void AddNotificationRecipientInsertLine(bool isFocused)
		{
			if (NotificationRecipientList == null)
				return;
			var lastItem = NotificationRecipientList.LastOrDefault();
			// Adds an insert row when the list is empty or the last row has text. For example,
			// after the user types into the current insert row, a new blank row follows it.
			if (lastItem == null || !string.IsNullOrWhiteSpace(lastItem.Recipient))
			{
				var notificationRecipientItemInsertLine = CreateNotificationRecipientItemInsertLine();
				NotificationRecipientList.Add(notificationRecipientItemInsertLine);
				if (isFocused)
					notificationRecipientItemInsertLine.IsFocused = true;
			}
		}

		private NotificationRecipientDataContract CreateNotificationRecipientDataContract(string recipient, NotificationRecipientType recipientType)
		{
			var notificationRecipient = new NotificationRecipientDataContract
			{
				ReferenceType = _recipientReferenceType,
				Recipient = recipient,
				RecipientType = recipientType
			};
			return notificationRecipient;
		}

		/// <summary>
		/// Does not check NotificationRecipientList for null, so LoadData has to run first.
		/// </summary>
		public bool CanSaveEmailToPatientFile()
		{
			// Offered only while the patient has no e-mail on file and no row is already marked to
			// save an e-mail. This keeps the patient file to a single personal e-mail. Without a
			// patient there is no file to save to.
			return 	_patient != null &&
                    !_patient.HasEmail(false) && 
                    !NotificationRecipientList.Any(nr => 
					nr.NotificationRecipientTypeSaveToPatientFile != NotificationRecipientTypeSaveToPatientFile.DoNotSave && 
					nr.NotificationRecipientType == NotificationRecipientType.Email);
		}

		public void RefreshCanSaveEmailToPatientFile()
		{
			// Each row recomputes its own save-e-mail option, typically after another row changes
			// its save choice.
			NotificationRecipientList.ForEach(nr => nr.RefreshCanSaveEmailToPatientFile());
		}
		
		public void SaveCommandCanExecuteRefresh()
		{
			// Raised with null event data; subscribers use it to re-query whether saving is
			// allowed.
			SaveCommandCanExecuteRefreshEvent?.Invoke(this, null);
		}
		#endregion
	}
}
