/*
 * Presents one patient-portal task item as a read-only grid row by computing display values from
 * two sources: the bound task item and the payload that is deserialized from its Payload text.
 * SetCurrentTaskItemDataContract (or SetCurrentModel) stores the task item and rebuilds the
 * payload, and every property then derives its value on each read. No property has a backing
 * field, so RefreshDataModel raises change notifications to make bindings read the values again.
 * OnLanguageChange calls the same refresh so that localized dates, enum texts and resource strings
 * follow the new culture.
 */
using Infrastructure.Common.Extension;
using Infrastructure.Common.Helpers;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Formatter;
using Infrastructure.DataContract.Helper;
using Infrastructure.DataContract.Patient;
using Pharmacy.DataContract.Common;
using Pharmacy.DataContract.File;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Prescription;
using Pharmacy.DataContract.TaskItem;
using Pharmacy.Presentation.Module.Patient.Interface;
using Pharmacy.Presentation.Module.Patient.ViewModels.Resources;
using Pharmacy.Presentation.ViewModel;
using Pharmacy.Presentation.ViewModelService.Event;
using Pharmacy.Presentation.ViewModelService.Navigation;
using Pharmacy.Presentation.ViewportManager;
using System;
using System.Collections.ObjectModel;
using System.Dynamic;
using System.Globalization;
using System.Linq;
using System.Windows.Media.Imaging;
using TaskItemType = Pharmacy.DataContract.TaskItem.TaskItemType;

using PatientPortalHistoryGridViewItemModelResources = Pharmacy.Presentation.Module.Patient.ViewModels.Resources.PatientPortalHistoryGridViewItemModel;

namespace Pharmacy.Presentation.Module.Patient.ViewModels
{
	#region Enum
	#endregion

	public class PatientPortalHistoryGridViewItemModel : GridViewItemModel<TaskItemDataContract>, IPatientPortalHistoryGridViewItemModel
	{
		#region Delegate
		#endregion

		#region Event
		#endregion

		#region Constructor/Destructor
		public PatientPortalHistoryGridViewItemModel()
			: base(typeof(PatientPortalHistoryGridViewItemModel).Name)
		{
		}
		#endregion

		#region Navigation
		/// <summary>
		/// Accepts every navigation request without looking at the request type or the parameters.
		/// </summary>
		protected override Boolean IsNavigationTarget(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
		{
			return (true);
		}

		/// <summary>
		/// Navigating to this row always throws RequestNavigateDeprecatedException, carrying this
		/// type and the request type name. Row data arrives only through SetCurrentModel.
		/// </summary>
		protected override NavigationResult OnNavigatedTo(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
		{
			// Deprecate
			throw new Infrastructure.Common.Exception.RequestNavigateDeprecatedException(GetType(), requestType.ToString());
		}
		#endregion

		#region Property
		/// <summary>
		/// Hands the current Binding back through the ref parameter and replaces whatever the
		/// caller passed in.
		/// </summary>
		public override void AssignDataContext(ref TaskItemDataContract dataContract)
		{
			dataContract = Binding;
		}

		/// <summary>
		/// Set by SetCurrentTaskItemDataContract. It stays null when the task item is null or its
		/// Payload is blank, and then every Is...Payload check below is false.
		/// </summary>
		public TaskItemPayloadDataContract TaskItemPayload { get; set; }
		/// <summary>
		/// Converts the completion time to local time before it is formatted for the current UI
		/// culture, so the text changes when the UI language changes. A missing completion date
		/// gives null.
		/// </summary>
		public String CompletionDateString => Binding?.CompletionDate.HasValue == true ? Binding?.CompletionDate.Value.ToLocalTime().GetLocalizedDateTime(CultureInfo.CurrentUICulture) : null;
		/// <summary>
		/// Keeps only the calendar date of the stored value, set to midnight, with no conversion to
		/// local time.
		/// </summary>
		public DateTime? CompletionDate => Binding?.CompletionDate?.Date;
		/// <summary>
		/// Drops seconds and fractions: for example, 14:37:52.8 becomes 14:37:00 on the same day.
		/// The new DateTime has Unspecified kind and no local-time conversion, unlike
		/// CompletionDateString.
		/// </summary>
		public DateTime? CompletionDateTime => Binding?.CompletionDate.HasValue == true ? new DateTime(Binding.CompletionDate.Value.Year, Binding.CompletionDate.Value.Month, Binding.CompletionDate.Value.Day, Binding.CompletionDate.Value.Hour, Binding.CompletionDate.Value.Minute, 0) : (DateTime?)null;
		/// <summary>
		/// Unlike most properties here, this one calls the extension on Binding without a
		/// null-conditional.
		/// </summary>
		public String CompletionUserAndDate => Binding.CompletionUserAndDate();

		// New Patient payload
		public Boolean IsNewPatientPayload => (Binding?.Type == TaskItemType.UpdatePatient || Binding?.Type == TaskItemType.UpdatePatient || Binding?.Type == TaskItemType.UpdatePatient) && (IsAddressPayload || IsPhonePayload || IsCoveragePlanPayload || IsMedicalConditionPayload || IsAllergyPayload);

		// Address payload
		public Boolean IsAddressPayload => TaskItemPayload?.AddressList != null && TaskItemPayload.AddressList.Any();
		/// <summary>
		/// True only when the payload has an address flagged UseForPrimary. When several are
		/// flagged, PayloadPrimaryAddress takes the first one in list order.
		/// </summary>
		public Boolean HasPrimaryAddress => PayloadPrimaryAddress != null;
		public TaskItemPayloadAddressDataContract PayloadPrimaryAddress => IsAddressPayload == true ? TaskItemPayload?.AddressList.FirstOrDefault(a => a.UseForPrimary) : null;
		/// <summary>
		/// Address2 is appended after a single space only when Address2Specified is true. For
		/// example, "12 Main St" and "Apt 4" give "12 Main St Apt 4", and with the flag false the
		/// result is just "12 Main St".
		/// </summary>
		public String HomeAddress => PayloadPrimaryAddress != null ? PayloadPrimaryAddress.Address1 + (PayloadPrimaryAddress.Address2Specified == true ? string.Format(" {0}", PayloadPrimaryAddress.Address2) : String.Empty) : null;
		public String HomeCity => PayloadPrimaryAddress?.City;
		/// <summary>
		/// When there is no primary address, the null Province is cast to System.Enum before
		/// GetLocalizedText is called. The same pattern is used for the other province and
		/// relationship texts.
		/// </summary>
		public String HomeProvince => ((System.Enum)PayloadPrimaryAddress?.Province).GetLocalizedText();
		public String HomePostalCode => PayloadPrimaryAddress?.PostalCode;
		public Boolean HasDeliveryAddress => PayloadDeliveryAddress != null;
		/// <summary>
		/// An address flagged for both delivery and primary is left out here. It appears only in
		/// the home section, and HasDeliveryAddress is then false.
		/// </summary>
		public TaskItemPayloadAddressDataContract PayloadDeliveryAddress => IsAddressPayload == true ? TaskItemPayload?.AddressList.FirstOrDefault(a => a.UseForDelivery && !a.UseForPrimary) : null;
		public String DeliveryAddress => PayloadDeliveryAddress != null ? PayloadDeliveryAddress.Address1 + (PayloadDeliveryAddress.Address2Specified == true ? string.Format(" {0}", PayloadDeliveryAddress.Address2) : String.Empty) : null;
		public String DeliveryCity => PayloadDeliveryAddress?.City;
		public String DeliveryProvince => ((System.Enum)PayloadDeliveryAddress?.Province).GetLocalizedText();
		public String DeliveryPostalCode => PayloadDeliveryAddress?.PostalCode;
		/// <summary>
		/// The phone is stripped to a raw number before it is formatted. The same two steps produce
		/// BillingPhone.
		/// </summary>
		public String DeliveryPhone => PhoneNumberFormatter.GetFormattedPhoneNumber(PhoneNumberHelper.StripPhoneNumber(PayloadDeliveryAddress?.Phone), true);
		public String DeliveryExtension => PayloadDeliveryAddress?.PhoneExtension;
		public Boolean HasBillingAddress => PayloadBillingAddress != null;
		/// <summary>
		/// The billing address follows the same rule as delivery: an entry that is also primary is
		/// excluded, and the first qualifying entry wins.
		/// </summary>
		public TaskItemPayloadAddressDataContract PayloadBillingAddress => IsAddressPayload == true ? TaskItemPayload?.AddressList.FirstOrDefault(a => a.UseForBilling && !a.UseForPrimary) : null;
		public String BillingAddress => PayloadBillingAddress != null ? PayloadBillingAddress.Address1 + (PayloadBillingAddress.Address2Specified == true ? string.Format(" {0}", PayloadBillingAddress.Address2) : String.Empty) : null;
		public String BillingCity => PayloadBillingAddress?.City;
		public String BillingProvince => ((System.Enum)PayloadBillingAddress?.Province).GetLocalizedText();
		public String BillingPostalCode => PayloadBillingAddress?.PostalCode;
		public String BillingPhone => PhoneNumberFormatter.GetFormattedPhoneNumber(PhoneNumberHelper.StripPhoneNumber(PayloadBillingAddress?.Phone), true);
		public String BillingExtension => PayloadBillingAddress?.PhoneExtension;

		// Phone payload
		public Boolean IsPhonePayload => TaskItemPayload?.PhoneList != null && TaskItemPayload.PhoneList.Count > 0;
		/// <summary>
		/// Each read builds a new collection with a new item model for every payload phone. Without
		/// phones it returns an empty collection rather than null, so bound lists always have a
		/// source.
		/// </summary>
		public ObservableCollection<PatientPortalHistoryPhoneItemModel> PhoneList => IsPhonePayload == true ? new ObservableCollection<PatientPortalHistoryPhoneItemModel>(TaskItemPayload.PhoneList.Select(phone => new PatientPortalHistoryPhoneItemModel(phone))) : new ObservableCollection<PatientPortalHistoryPhoneItemModel>();

		// Coverage payload
		public Boolean IsCoveragePlanPayload => TaskItemPayload?.CoveragePlanList != null && TaskItemPayload.CoveragePlanList.Any();
		/// <summary>
		/// True when any coverage entry in the payload carries the Delete action.
		/// </summary>
		public Boolean HasDeletedCoveragePlans => IsCoveragePlanPayload == true ? TaskItemPayload?.CoveragePlanList.Any(cp => cp.CoveragePlanActionType == CoveragePlanActionType.Delete) == true : false;
		public ObservableCollection<TaskItemPayloadCoveragePlanDataContract> DeletedCoveragePlans
		{
			get
			{
				// Returns null, not an empty collection, when nothing was deleted or when no
				// active patient with cards exists.
				if (HasDeletedCoveragePlans == false)
					return null;
				if (ViewModelFactory.ApplicationContext.ActivePatient == null ||
					ViewModelFactory.ApplicationContext.ActivePatient.PatientCardCollection == null ||
					ViewModelFactory.ApplicationContext.ActivePatient.PatientCardCollection.Any() == false)
					return null;
				// ToList materializes the Delete entries so that the ForEach below can walk them.
				var deletedCoveragePlans = TaskItemPayload.CoveragePlanList.Where(cp => cp.CoveragePlanActionType == CoveragePlanActionType.Delete).ToList();
				deletedCoveragePlans.ForEach(delegate (TaskItemPayloadCoveragePlanDataContract cp)
				{
					// A card matches when its UniqueId, rendered as a string, is exactly equal to
					// the entry's PatPlnId. An entry with no matching card keeps its own
					// PlanDescription.
					var patientCard = ViewModelFactory.ApplicationContext.ActivePatient.PatientCardCollection.FirstOrDefault(card => card.UniqueId.ToString() == cp.PatPlnId);
					if (patientCard != null)
					{
						// Writes the card's third-party name into the entry's PlanDescription, so
						// the deleted-plan list shows the name known for the active patient.
						cp.PlanDescription = patientCard.ThirdPartyName;
					}
				});
				return new ObservableCollection<TaskItemPayloadCoveragePlanDataContract>(deletedCoveragePlans);
			}
		}
		/// <summary>
		/// Uses the ClientId of the first provincial plan being added, converted to upper case. It
		/// is null when the payload has no such plan.
		/// </summary>
		public String ProvincialHealthCard => IsCoveragePlanPayload ? TaskItemPayload?.CoveragePlanList.FirstOrDefault(cp => cp.IsProvincialPlan && cp.CoveragePlanActionType == CoveragePlanActionType.Add)?.ClientId.CaseConvert(CaseConversionMode.Uppercase) : null;
		/// <summary>
		/// The primary plan is the first non-provincial Add entry in list order. For example, with
		/// [provincial Add, A Add, B Delete, C Add], A is primary and C is secondary, while B
		/// appears only among the deleted plans.
		/// </summary>
		public TaskItemPayloadCoveragePlanDataContract PayloadPrimaryCoveragePlan => IsCoveragePlanPayload == true ? TaskItemPayload?.CoveragePlanList.FirstOrDefault(cp => cp.IsProvincialPlan == false && cp.CoveragePlanActionType == CoveragePlanActionType.Add) : null;
		public Boolean HasPrimaryInsurance => PayloadPrimaryCoveragePlan != null;
		/// <summary>
		/// True when at least one of insurer name, card number or relationship text is non-empty,
		/// even if the other two are missing.
		/// </summary>
		public Boolean HasPrimaryInsuranceDetail => !String.IsNullOrEmpty(PrimaryInsurerName) || !String.IsNullOrEmpty(PrimaryCardNumber) || !String.IsNullOrEmpty(PrimaryRelationship);
		public String PrimaryInsurerName => PayloadPrimaryCoveragePlan?.PlanDescription;
		public String PrimaryCardNumber => PayloadPrimaryCoveragePlan?.ClientId;
		public String PrimaryRelationship => ((System.Enum)PayloadPrimaryCoveragePlan?.Relationship).GetLocalizedText();
		public Boolean HasPrimaryImages => PrimaryCardFrontsideImage != null || PrimaryCardBacksideImage != null;
		/// <summary>
		/// Document 0 is shown as the front of the card and document 1 as the back. A single
		/// document gives only a front image, and documents after the second are never shown.
		/// </summary>
		public BitmapImage PrimaryCardFrontsideImage => PayloadPrimaryCoveragePlan?.DocumentList != null && PayloadPrimaryCoveragePlan.DocumentList.Any() ? ConvertBase64StringToBitmapImage(PayloadPrimaryCoveragePlan.DocumentList[0].Base64String) : null;
		public BitmapImage PrimaryCardBacksideImage => PayloadPrimaryCoveragePlan?.DocumentList != null && PayloadPrimaryCoveragePlan.DocumentList.Count() >= 2 ? ConvertBase64StringToBitmapImage(PayloadPrimaryCoveragePlan.DocumentList[1].Base64String) : null;
		/// <summary>
		/// The secondary plan is the second non-provincial Add entry in list order, so it pairs
		/// with PayloadPrimaryCoveragePlan, which takes the first. With one such entry there is no
		/// secondary; with three or more, only the second is shown.
		/// </summary>
		public TaskItemPayloadCoveragePlanDataContract PayloadSecondaryCoveragePlan
		{
			get
			{
				if (!IsCoveragePlanPayload)
					return null;

				var secondaryPlans = TaskItemPayload?.CoveragePlanList
															 .Where(cp => !cp.IsProvincialPlan && cp.CoveragePlanActionType == CoveragePlanActionType.Add)
															 .ToList();

				// Index 1 is the second matching entry, so fewer than two matches gives null.
				return (secondaryPlans != null && secondaryPlans.Count > 1) ? secondaryPlans[1] : null;
			}
		}

		public Boolean HasSecondaryInsurance => PayloadSecondaryCoveragePlan != null;
		public Boolean HasSecondaryInsuranceDetail => !String.IsNullOrEmpty(SecondaryInsurerName) || !String.IsNullOrEmpty(SecondaryCardNumber) || !String.IsNullOrEmpty(SecondaryRelationship);
		public String SecondaryInsurerName => PayloadSecondaryCoveragePlan?.PlanDescription;
		public String SecondaryCardNumber => PayloadSecondaryCoveragePlan?.ClientId;
		public String SecondaryRelationship => ((System.Enum)PayloadSecondaryCoveragePlan?.Relationship).GetLocalizedText();
		public Boolean HasSecondaryImages => SecondaryCardFrontsideImage != null || SecondaryCardBacksideImage != null;
		public BitmapImage SecondaryCardFrontsideImage => PayloadSecondaryCoveragePlan?.DocumentList != null && PayloadSecondaryCoveragePlan.DocumentList.Any() ? ConvertBase64StringToBitmapImage(PayloadSecondaryCoveragePlan.DocumentList[0].Base64String) : null;
		public BitmapImage SecondaryCardBacksideImage => PayloadSecondaryCoveragePlan?.DocumentList != null && PayloadSecondaryCoveragePlan.DocumentList.Count() >= 2 ? ConvertBase64StringToBitmapImage(PayloadSecondaryCoveragePlan.DocumentList[1].Base64String) : null;
		/// <summary>
		/// Turns base64 image text into a WPF bitmap. Null or empty text gives null, while
		/// malformed base64 makes Convert.FromBase64String throw FormatException to the property
		/// reader.
		/// </summary>
		private BitmapImage ConvertBase64StringToBitmapImage(String base64String)
		{
			if (String.IsNullOrEmpty(base64String))
				return null;

			var imageBytes = Convert.FromBase64String(base64String);
			var bitmapImage = new BitmapImage();
			// StreamSource must be set between BeginInit and EndInit, and the image loads its data
			// from the stream only when EndInit is called.
			bitmapImage.BeginInit();
			bitmapImage.StreamSource = new System.IO.MemoryStream(imageBytes);
			bitmapImage.EndInit();
			return bitmapImage;
		}

		// Medical conditions
		public Boolean IsMedicalConditionPayload => TaskItemPayload != null && (TaskItemPayload.MedicalConditionList != null && TaskItemPayload.MedicalConditionList.Any() || TaskItemPayload.NoKnownMedicalCondition);
		/// <summary>
		/// The no-known-condition flag takes precedence over any listed items. Without the flag,
		/// the descriptions are joined with ", ", so "Asthma" and "Diabetes" become "Asthma,
		/// Diabetes".
		/// </summary>
		public String MedicalConditions => IsMedicalConditionPayload == true ? TaskItemPayload?.NoKnownMedicalCondition == true ? PatientPortalHistoryGridViewItemModelResources.NoKnownMedicalCondition : TaskItemPayload?.MedicalConditionList?.Any() == true ? String.Join(", ", TaskItemPayload.MedicalConditionList.Select(a => a.Description)) : null : null;

		// Allergies
		public Boolean IsAllergyPayload => TaskItemPayload != null && (TaskItemPayload.AllergyList != null && TaskItemPayload.AllergyList.Any() || TaskItemPayload.NoKnownAllergy);
		/// <summary>
		/// Allergies follow the same rule: the no-known-allergy resource text wins, otherwise the
		/// descriptions are joined with ", ".
		/// </summary>
		public String Allergies => IsAllergyPayload == true ? TaskItemPayload?.NoKnownAllergy == true ? PatientPortalHistoryGridViewItemModelResources.NoKnownAllergy : TaskItemPayload?.AllergyList?.Any() == true ? String.Join(", ", TaskItemPayload.AllergyList.Select(a => a.Description)) : null : null;

		// Prescription payload
		public Boolean IsNewRxPayload => Binding?.Type == TaskItemType.NewRx;
		/// <summary>
		/// Refill task items are divided by source. Portal refills set this flag and IVR refills
		/// set IsIvrRxPayload, so a refill from any other source sets neither.
		/// </summary>
		public Boolean IsRefillPayload => Binding?.Type == TaskItemType.RefillRx && Binding?.WorkOrderSource == WorkOrderSource.PharmacyLinkPatientPortal;
		public Boolean IsRenewPayload => Binding?.Type == TaskItemType.RenewRx;
		public Boolean IsTransferRxPayload => Binding?.Type == TaskItemType.TransferRx;
		public Boolean IsIvrRxPayload => Binding?.Type == TaskItemType.RefillRx && Binding?.WorkOrderSource == WorkOrderSource.TorsaTroIvr;
		public Boolean HasWorkOrder => Binding?.WorkOrderUniqueId != null;
		/// <summary>
		/// The work order number and the formatted WorkOrderDate are placed into the resource
		/// format string. Binding is read without a null-conditional here.
		/// </summary>
		public String WorkOrderHeader => String.Format(PatientPortalHistoryGridViewItemModelResources.WorkOrderHeader, Binding.WorkOrderNum, WorkOrderDate);
		public Guid? WorkOrderGroup => Binding?.WorkOrderUniqueId;
		/// <summary>
		/// Converts to local time before formatting with the current UI culture, as
		/// CompletionDateString does.
		/// </summary>
		public String WorkOrderDate => Binding?.WorkOrderDate != null && Binding.WorkOrderDate.HasValue == true ? Binding?.WorkOrderDate.Value.ToLocalTime().GetLocalizedDateTime(CultureInfo.CurrentUICulture) : null;
		public String WorkOrderComment => Binding?.WorkOrderComment;
		public String WorkOrderDeliveryRoute => ((System.Enum)Binding?.WorkOrderDeliveryRouteType).GetLocalizedText();
		public String WorkOrderDeliveryComment => Binding?.WorkOrderDeliveryComment;
		/// <summary>
		/// Only a present prescription number is formatted through RxNumber; otherwise the result
		/// is null.
		/// </summary>
		public String RxNumber => Binding?.PrescriptionRxNumber != null && Binding.PrescriptionRxNumber.HasValue == true ? new RxNumber(Binding.PrescriptionRxNumber.Value).To8DigitsString() : null;
		/// <summary>
		/// String.Format turns missing parts into empty strings, so the result always has two
		/// spaces. For example, a name with no strength or form gives "Name  ".
		/// </summary>
		public String Product => String.Format("{0} {1} {2}", Binding?.PrescriptionProductName, Binding?.PrescriptionMedicationStrength, Binding?.PrescriptionMedicationForm);
		/// <summary>
		/// The due date is formatted without any conversion to local time, unlike the completion
		/// and work order dates.
		/// </summary>
		public String DueDate => Binding?.DueDate != null && Binding.DueDate.HasValue == true ? Binding?.DueDate.Value.GetLocalizedDateTime(CultureInfo.CurrentUICulture) : null;
		public String Note => Binding?.Comment;

		// Status properties
		public String Status => Binding?.CompletedStatus();
		/// <summary>
		/// Shows the completion note only for NotExecuted items. Every other status gives an empty
		/// string rather than null.
		/// </summary>
		public String DeclineReason => Binding?.Status == Pharmacy.DataContract.Patient.Enum.TaskItemStatus.NotExecuted ? Binding?.CompletionNote : String.Empty;

		// Images
		public ObservableCollection<BitmapImage> Images
		{
			// Builds a new collection on each read, with one bitmap for each attached file that
			// has data. Files without data are skipped, so an item with no files gives an empty
			// collection.
			get
			{
				var images = new ObservableCollection<BitmapImage>();
				if (Binding?.Files != null)
					foreach (var file in Binding.Files)
						if (file.FileData?.Data != null)
							images.Add(file.FileData.Data.GetBitmapImage());
				return images;
			}
		}
		#endregion

		#region Method

		/// <summary>
		/// All display properties are computed on read, so bound controls see new values only after
		/// these notifications. A new computed property needs its own line here to refresh.
		/// </summary>
		public override void RefreshDataModel()
		{
			RaisePropertyChanged(() => CompletionDate);
			RaisePropertyChanged(() => CompletionDateTime);
			RaisePropertyChanged(() => CompletionUserAndDate);
			RaisePropertyChanged(() => IsNewPatientPayload);
			RaisePropertyChanged(() => IsAddressPayload);
			RaisePropertyChanged(() => HasPrimaryAddress);
			RaisePropertyChanged(() => HomeAddress);
			RaisePropertyChanged(() => HomeCity);
			RaisePropertyChanged(() => HomeProvince);
			RaisePropertyChanged(() => HomePostalCode);
			RaisePropertyChanged(() => HasDeliveryAddress);
			RaisePropertyChanged(() => DeliveryAddress);
			RaisePropertyChanged(() => DeliveryCity);
			RaisePropertyChanged(() => DeliveryProvince);
			RaisePropertyChanged(() => DeliveryPostalCode);
			RaisePropertyChanged(() => DeliveryPhone);
			RaisePropertyChanged(() => DeliveryExtension);
			RaisePropertyChanged(() => HasBillingAddress);
			RaisePropertyChanged(() => BillingAddress);
			RaisePropertyChanged(() => BillingCity);
			RaisePropertyChanged(() => BillingProvince);
			RaisePropertyChanged(() => BillingPostalCode);
			RaisePropertyChanged(() => BillingPhone);
			RaisePropertyChanged(() => BillingExtension);
			RaisePropertyChanged(() => IsPhonePayload);
			RaisePropertyChanged(() => PhoneList);
			RaisePropertyChanged(() => IsCoveragePlanPayload);
			RaisePropertyChanged(() => ProvincialHealthCard);
			RaisePropertyChanged(() => HasPrimaryInsurance);
			RaisePropertyChanged(() => HasPrimaryInsuranceDetail);
			RaisePropertyChanged(() => PrimaryInsurerName);
			RaisePropertyChanged(() => PrimaryCardNumber);
			RaisePropertyChanged(() => PrimaryRelationship);
			RaisePropertyChanged(() => HasPrimaryImages);
			RaisePropertyChanged(() => PrimaryCardFrontsideImage);
			RaisePropertyChanged(() => PrimaryCardBacksideImage);
			RaisePropertyChanged(() => HasSecondaryInsurance);
			RaisePropertyChanged(() => HasSecondaryInsuranceDetail);
			RaisePropertyChanged(() => SecondaryInsurerName);
			RaisePropertyChanged(() => SecondaryCardNumber);
			RaisePropertyChanged(() => SecondaryRelationship);
			RaisePropertyChanged(() => HasSecondaryImages);
			RaisePropertyChanged(() => SecondaryCardFrontsideImage);
			RaisePropertyChanged(() => SecondaryCardBacksideImage);
			RaisePropertyChanged(() => IsMedicalConditionPayload);
			RaisePropertyChanged(() => MedicalConditions);
			RaisePropertyChanged(() => IsAllergyPayload);
			RaisePropertyChanged(() => Allergies);
			RaisePropertyChanged(() => IsNewRxPayload);
			RaisePropertyChanged(() => IsRefillPayload);
			RaisePropertyChanged(() => IsTransferRxPayload);
			RaisePropertyChanged(() => IsRenewPayload);
			RaisePropertyChanged(() => IsIvrRxPayload);
			RaisePropertyChanged(() => HasWorkOrder);
			RaisePropertyChanged(() => WorkOrderHeader);
			RaisePropertyChanged(() => WorkOrderGroup);
			RaisePropertyChanged(() => WorkOrderDeliveryComment);
			RaisePropertyChanged(() => HasDeletedCoveragePlans);
			RaisePropertyChanged(() => DeletedCoveragePlans);
			RaisePropertyChanged(() => CompletionDateString);
			RaisePropertyChanged(() => WorkOrderDate);
			RaisePropertyChanged(() => WorkOrderComment);
			RaisePropertyChanged(() => WorkOrderDeliveryRoute);
			RaisePropertyChanged(() => RxNumber);
			RaisePropertyChanged(() => Product);
			RaisePropertyChanged(() => DueDate);
			RaisePropertyChanged(() => Note);
			RaisePropertyChanged(() => Status);
			RaisePropertyChanged(() => DeclineReason);
			RaisePropertyChanged(() => Images);
		}

		/// <summary>
		/// The base handler runs first, and the refresh afterwards makes culture-dependent dates,
		/// enum texts and resource strings re-read in the new language.
		/// </summary>
		public override void OnLanguageChange(CultureInfo culture)
		{
			base.OnLanguageChange(culture);
			RefreshDataModel();
		}

		/// <summary>
		/// Does nothing, so calling this has no effect on the row's dirty state.
		/// </summary>
		public override void SetDirtyRow()
		{
		}

		/// <summary>
		/// Active is false and Loading is true while the row is swapped. Dirty flags are cleared
		/// before the new item is bound, so the load itself does not leave the row marked as
		/// edited.
		/// </summary>
		public void SetCurrentTaskItemDataContract(TaskItemDataContract taskItem)
		{
			Active = false;
			Loading = true;
			ClearDirtyFlags();

			Binding = taskItem;

			// The payload is parsed again from the item's text for every assignment. Null or
			// whitespace text leaves TaskItemPayload null, which turns off every payload section.
			TaskItemPayload = taskItem != null && !String.IsNullOrWhiteSpace(taskItem.Payload) ? taskItem.Payload.Deserialize() : null;

			// The flags are restored only after both Binding and TaskItemPayload are set.
			Active = true;
			Loading = false;
		}

		/// <summary>
		/// Sends the base class's generic model setter through the same load sequence.
		/// </summary>
		public override void SetCurrentModel(TaskItemDataContract model)
		{
			SetCurrentTaskItemDataContract(model);
		}
		#endregion
	}
}
