/*
 * Holds the bindable state of the prescription detail panel for the original prescription and for
 * the training and drug-teaching service sections. Each enabled or visible flag is combined with
 * its parent flag in its getter, so each Raise method also re-notifies the child flags whose
 * getters read it. Data setters skip unchanged values, open a PropertyContext with a scope
 * (DataContext or All), record the property name in it and then write the backing field. The
 * Ip-prefixed setters write the same fields but get their context from GetSafeContext and dispose
 * it only when that call returns true. DetailOriginalRx has no backing field of its own: it builds
 * an RxOriginalPrescription from the individual properties, converting dates to UTC, and its
 * setter copies an incoming object back into them, converting dates to local time.
 */
using Infrastructure.DataContract.Enum;
using Infrastructure.WPF;
using Pharmacy.Presentation.Composite;
using Pharmacy.Presentation.Workflow;
using System;
using Pharmacy.DataContract;
using Pharmacy.Presentation;
using Unity;
using System.ServiceModel;
using System.Windows.Threading;
using System.Linq;
using Microsoft.Practices.Prism.Commands;
using System.Windows;
using Pharmacy.Presentation.ViewModelService.Navigation;
using Pharmacy.Presentation.Context;
using Pharmacy.Common;
using Pharmacy.Presentation.Container.Interface.Prescription;
using Microsoft.Practices.Prism;
using Pharmacy.DataContract.Prescription;
using Pharmacy.DataContract.Patient;
using System.Windows.Controls;
namespace Pharmacy.Presentation.Module.Prescription.ViewModels
{
	public partial class PrescriptionViewModel : CompositeViewModel, IContextViewModel, IViewModelNavigationService, IPrescriptionViewModel, IDashboardEventProvider
	{
	    #region public bool DetailOriginalRxIsDevice { get; set;}
		/// <summary>
		/// Device flag of the original prescription. Its setter records the change under the
		/// DataContext scope rather than calling RaisePropertyChanged directly.
		/// </summary>
		public bool DetailOriginalRxIsDevice
		{
			get { return _detailOriginalRxIsDevice; }
			[NotifyWhenDirty]
			set
			{
				// Assigning the value already held returns before any context is opened, so no
				// change is recorded for it.
				if(value == _detailOriginalRxIsDevice)
				{
					return;
				}

				// The using block disposes the context even if the assignment throws. The name is
				// added before the field is written, and both happen while the scope is open.
				using (new PropertyContext(this, ContextViewModelEvent.DataContext))
				{
					PropertyContext.Current.Add("DetailOriginalRxIsDevice");

					_detailOriginalRxIsDevice = value;
				}
			}
		}

		/// <summary>
		/// Write-only protected counterpart of DetailOriginalRxIsDevice that writes the same
		/// backing field. Use it when the caller may already hold a context that the write should
		/// join.
		/// </summary>
		protected bool IpDetailOriginalRxIsDevice
		{
			set
			{
				if(value == _detailOriginalRxIsDevice)
				{
					return;
				}

				// GetSafeContext hands back the context through the out parameter and returns a
				// flag that decides who disposes it.
				var outerContext = PropertyContext.GetSafeContext(this, out var context, ContextViewModelEvent.DataContext);
				context.Add("DetailOriginalRxIsDevice");

				_detailOriginalRxIsDevice = value;

				// The context is disposed here only when the flag is true. Otherwise it stays open
				// for the code that owns it.
				if(outerContext)
				{
					context.Dispose();
				}
			}
		}
		#endregion
		#region public bool IsDetailOriginalRxHealthProfessionalDisLicenseExistsAtImportEnabled { get; set;}
		/// <summary>
		/// The stored flag is ANDed with IsDetailOriginalRxEnabled. For example, a stored true with
		/// the parent false reads as false, and setting the parent back to true makes it read true
		/// without this field changing.
		/// </summary>
		public bool IsDetailOriginalRxHealthProfessionalDisLicenseExistsAtImportEnabled
		{
			get { return _isdetailOriginalRxHealthProfessionalDisLicenseExistsAtImportEnabled && IsDetailOriginalRxEnabled; }
			set
			{
				// The guard compares the stored field, not the getter's combined result. Storing
				// true while the parent is disabled still writes the field and raises, even though
				// the getter keeps returning false.
				if(_isdetailOriginalRxHealthProfessionalDisLicenseExistsAtImportEnabled == value)
				{
					return;
				}

				_isdetailOriginalRxHealthProfessionalDisLicenseExistsAtImportEnabled = value;
				RaiseIsDetailOriginalRxHealthProfessionalDisLicenseExistsAtImportEnabled();
			}
		}

		/// <summary>
		/// Leaf notification with no child flags to cascade to.
		/// </summary>
		private void RaiseIsDetailOriginalRxHealthProfessionalDisLicenseExistsAtImportEnabled()
		{
			RaisePropertyChanged("IsDetailOriginalRxHealthProfessionalDisLicenseExistsAtImportEnabled");
		}
		#endregion
	    #region public bool DetailOriginalRxHealthProfessionalDisLicenseExistsAtImport { get; set;}
		/// <summary>
		/// Flag of the original prescription, set under the DataContext scope in the same way as
		/// DetailOriginalRxIsDevice.
		/// </summary>
		public bool DetailOriginalRxHealthProfessionalDisLicenseExistsAtImport
		{
			get { return _detailOriginalRxHealthProfessionalDisLicenseExistsAtImport; }
			[NotifyWhenDirty]
			set
			{
				if(value == _detailOriginalRxHealthProfessionalDisLicenseExistsAtImport)
				{
					return;
				}

				using (new PropertyContext(this, ContextViewModelEvent.DataContext))
				{
					PropertyContext.Current.Add("DetailOriginalRxHealthProfessionalDisLicenseExistsAtImport");

					_detailOriginalRxHealthProfessionalDisLicenseExistsAtImport = value;
				}
			}
		}

		/// <summary>
		/// Context-joining setter for the same backing field as
		/// DetailOriginalRxHealthProfessionalDisLicenseExistsAtImport.
		/// </summary>
		protected bool IpDetailOriginalRxHealthProfessionalDisLicenseExistsAtImport
		{
			set
			{
				if(value == _detailOriginalRxHealthProfessionalDisLicenseExistsAtImport)
				{
					return;
				}

				var outerContext = PropertyContext.GetSafeContext(this, out var context, ContextViewModelEvent.DataContext);
				context.Add("DetailOriginalRxHealthProfessionalDisLicenseExistsAtImport");

				_detailOriginalRxHealthProfessionalDisLicenseExistsAtImport = value;

				if(outerContext)
				{
					context.Dispose();
				}
			}
		}
		#endregion
	    #region public bool IsDetailOriginalRxEnabled { get; set;}
		/// <summary>
		/// Parent flag for every original-prescription field flag raised below. It is itself gated
		/// by IsDetailEnabled, so a disabled detail panel disables all of them.
		/// </summary>
		public bool IsDetailOriginalRxEnabled
		{
			get { return _isdetailOriginalRxEnabled && IsDetailEnabled; }
			set
			{
				if(_isdetailOriginalRxEnabled == value)
				{
					return;
				}

				_isdetailOriginalRxEnabled = value;
				RaiseIsDetailOriginalRxEnabled();
			}
		}

		/// <summary>
		/// Each child enabled getter ANDs with this property, so when it changes every child must
		/// be re-raised or its bindings keep a stale value. A new field flag that reads
		/// IsDetailOriginalRxEnabled has to be added to this list.
		/// </summary>
		private void RaiseIsDetailOriginalRxEnabled()
		{
			RaisePropertyChanged("IsDetailOriginalRxEnabled");
			RaiseIsDetailOriginalRxPrescriberNameEnabled();
			RaiseIsDetailOriginalRxPrescriberLicenseEnabled();
			RaiseIsDetailOriginalRxPrescriberAddressEnabled();
			RaiseIsDetailOriginalRxEditionModeEnabled();
			RaiseIsDetailOriginalRxMedicationBrandNameEnabled();
			RaiseIsDetailOriginalRxPrescriptionAttributeEnabled();
			RaiseIsDetailOriginalRxCustomSigEnabled();
			RaiseIsDetailOriginalRxSigDecodedApplicationEnabled();
			RaiseIsDetailOriginalRxUniqueIdEnabled();
			RaiseIsDetailOriginalRxPrescriptionIdEnabled();
			RaiseIsDetailOriginalRxPrescriptionIdentifierEnabled();
			RaiseIsDetailOriginalRxPatientUniqueIdEnabled();
			RaiseIsDetailOriginalRxRxNumberEnabled();
			RaiseIsDetailOriginalRxWrittenDateEnabled();
			RaiseIsDetailOriginalRxQtyPrescribedEnabled();
			RaiseIsDetailOriginalRxTotalQtyPrescribedEnabled();
			RaiseIsDetailOriginalRxNumberOfRefillsEnabled();
			RaiseIsDetailOriginalRxQtyMaxIssuedByServiceEnabled();
			RaiseIsDetailOriginalRxStopDateEnabled();
			RaiseIsDetailOriginalRxRxExpiryDateEnabled();
			RaiseIsDetailOriginalRxAttributeEnabled();
			RaiseIsDetailOriginalRxRxPrescriberTypeEnabled();
			RaiseIsDetailOriginalRxRxAuthoritativeSourceEnabled();
			RaiseIsDetailOriginalRxRxLegalStatusEnabled();
			RaiseIsDetailOriginalRxOriginalRxNumberEnabled();
			RaiseIsDetailOriginalRxRxStatusEnabled();
			RaiseIsDetailOriginalRxRxStatusDetailEnabled();
			RaiseIsDetailOriginalRxRxStatusPrescriberEnabled();
			RaiseIsDetailOriginalRxRxReleaseDetailEnabled();
			RaiseIsDetailOriginalRxTransferredInQtyEnabled();
			RaiseIsDetailOriginalRxRxStatusNoteEnabled();
			RaiseIsDetailOriginalRxHoaCalendarEnabled();
			RaiseIsDetailOriginalRxProductSelectionEnabled();
			RaiseIsDetailOriginalRxDUROptionsEnabled();
			RaiseIsDetailOriginalRxTreatmentTypeUniqueIdEnabled();
			RaiseIsDetailOriginalRxIndicationsEnabled();
			RaiseIsDetailOriginalRxTransferEnabled();
			RaiseIsDetailOriginalRxTransferINEnabled();
			RaiseIsDetailOriginalRxRxDisNumberEnabled();
			RaiseIsDetailOriginalRxOriginalQtyPrescribedEnabled();
			RaiseIsDetailOriginalRxOriginalTotalQtyPrescribedEnabled();
			RaiseIsDetailOriginalRxOriginalNumberOfRefillsEnabled();
			RaiseIsDetailOriginalRxOriginalAdministrationRouteUniqueIdEnabled();
			RaiseIsDetailOriginalRxOriginalAdministrationRouteNameEnabled();
			RaiseIsDetailOriginalRxOriginalMinimumRefillIntervalEnabled();
			RaiseIsDetailOriginalRxDisOriginalTxNumberEnabled();
			RaiseIsDetailOriginalRxExpectedServiceDateEnabled();
			RaiseIsDetailOriginalRxCreationDateEnabled();
			RaiseIsDetailOriginalRxCreationUserUniqueIdEnabled();
			RaiseIsDetailOriginalRxPrescriberUniqueIdEnabled();
			RaiseIsDetailOriginalRxPrescriberProfessionalTypeEnabled();
			RaiseIsDetailOriginalRxPrescriberEstablishmentUniqueIdEnabled();
			RaiseIsDetailOriginalRxHealthProfessionalEnabled();
			RaiseIsDetailOriginalRxHealthProfessionalEstablishmentsEnabled();
			RaiseIsDetailOriginalRxHealthProfessionalRestrictionsEnabled();
			RaiseIsDetailOriginalRxProductPackUniqueIdEnabled();
			RaiseIsDetailOriginalRxProductUniqueIdEnabled();
			RaiseIsDetailOriginalRxImageUniqueIdEnabled();
			RaiseIsDetailOriginalRxProductIdentifierEnabled();
			RaiseIsDetailOriginalRxMedicationGenericNameEnabled();
			RaiseIsDetailOriginalRxProductNameEnabled();
			RaiseIsDetailOriginalRxMedicationStrengthEnabled();
			RaiseIsDetailOriginalRxMedicationFormEnabled();
			RaiseIsDetailOriginalRxProductLegalStatusEnabled();
			RaiseIsDetailOriginalRxMedicationFormDescriptionEnabled();
			RaiseIsDetailOriginalRxMedicationFormUniqueIdEnabled();
			RaiseIsDetailOriginalRxDaysSupplyEnabled();
			RaiseIsDetailOriginalRxSigEnabled();
			RaiseIsDetailOriginalRxSigDecodedEnabled();
			RaiseIsDetailOriginalRxSigDecodedNonLatinEnabled();
			RaiseIsDetailOriginalRxIndicationEnabled();
			RaiseIsDetailOriginalRxIndicationDecodedEnabled();
			RaiseIsDetailOriginalRxCompoundEnabled();
			RaiseIsDetailOriginalRxIsPrnEnabled();
			RaiseIsDetailOriginalRxIsDeviceEnabled();
			// Re-raises the flag defined above, whose getter depends on IsDetailOriginalRxEnabled.
			RaiseIsDetailOriginalRxHealthProfessionalDisLicenseExistsAtImportEnabled();
		}
		#endregion
	    #region public bool IsDetailOriginalRxVisible { get; set;}
		/// <summary>
		/// Visibility is gated by IsDetailVisible. Its Raise method notifies only itself and
		/// cascades to no child flags.
		/// </summary>
		public bool IsDetailOriginalRxVisible
		{
			get { return _isdetailOriginalRxVisible && IsDetailVisible; }
			set
			{
				if(_isdetailOriginalRxVisible == value)
				{
					return;
				}

				_isdetailOriginalRxVisible = value;
				RaiseIsDetailOriginalRxVisible();
			}
		}

		private void RaiseIsDetailOriginalRxVisible()
		{
			RaisePropertyChanged("IsDetailOriginalRxVisible");
		}
		#endregion
		#region public RxOriginalPrescription DetailOriginalRx { get; set;}
		/// <summary>
		/// Each read builds a new RxOriginalPrescription from the current field properties. Changes
		/// made to the returned object do not flow back; it must be assigned through the setter.
		/// </summary>
		public RxOriginalPrescription DetailOriginalRx
		{
			get
			{


				// WrittenDate and CreationDate are always converted with ToUniversalTime. The
				// nullable dates are converted only when they have a value, and null passes
				// through unchanged. For example, 10:00 local on a UTC+2 machine becomes 08:00
				// UTC.
				return new RxOriginalPrescription
				{
					UniqueId = DetailOriginalRxUniqueId,
					PrescriptionId = DetailOriginalRxPrescriptionId,
					PrescriptionIdentifier = DetailOriginalRxPrescriptionIdentifier,
					PatientUniqueId = DetailOriginalRxPatientUniqueId,
					RxNumber = DetailOriginalRxRxNumber,
					WrittenDate = DetailOriginalRxWrittenDate.ToUniversalTime(),
					QtyPrescribed = DetailOriginalRxQtyPrescribed,
					TotalQtyPrescribed = DetailOriginalRxTotalQtyPrescribed,
					NumberOfRefills = DetailOriginalRxNumberOfRefills,
					QtyMaxIssuedByService = DetailOriginalRxQtyMaxIssuedByService,
					StopDate = DetailOriginalRxStopDate.HasValue ? DetailOriginalRxStopDate.Value.ToUniversalTime() : DetailOriginalRxStopDate, 
					RxExpiryDate = DetailOriginalRxRxExpiryDate.HasValue ? DetailOriginalRxRxExpiryDate.Value.ToUniversalTime() : DetailOriginalRxRxExpiryDate, 
					Attribute = DetailOriginalRxAttribute,
					RxPrescriberType = DetailOriginalRxRxPrescriberType,
					RxAuthoritativeSource = DetailOriginalRxRxAuthoritativeSource,
					RxLegalStatus = DetailOriginalRxRxLegalStatus,
					OriginalRxNumber = DetailOriginalRxOriginalRxNumber,
					RxStatus = DetailOriginalRxRxStatus,
					RxStatusDetail = DetailOriginalRxRxStatusDetail,
					RxStatusPrescriber = DetailOriginalRxRxStatusPrescriber,
					RxReleaseDetail = DetailOriginalRxRxReleaseDetail,
					TransferredInQty = DetailOriginalRxTransferredInQty,
					RxStatusNote = DetailOriginalRxRxStatusNote,
					HoaCalendar = DetailOriginalRxHoaCalendar,
					ProductSelection = DetailOriginalRxProductSelection,
					DUROptions = DetailOriginalRxDUROptions,
					TreatmentTypeUniqueId = DetailOriginalRxTreatmentTypeUniqueId,
					Indications = DetailOriginalRxIndications,
					Transfer = DetailOriginalRxTransfer,
					TransferIN = DetailOriginalRxTransferIN,
					RxDisNumber = DetailOriginalRxRxDisNumber,
					OriginalQtyPrescribed = DetailOriginalRxOriginalQtyPrescribed,
					OriginalTotalQtyPrescribed = DetailOriginalRxOriginalTotalQtyPrescribed,
					OriginalNumberOfRefills = DetailOriginalRxOriginalNumberOfRefills,
					OriginalAdministrationRouteUniqueId = DetailOriginalRxOriginalAdministrationRouteUniqueId,
					OriginalAdministrationRouteName = DetailOriginalRxOriginalAdministrationRouteName,
					OriginalMinimumRefillInterval = DetailOriginalRxOriginalMinimumRefillInterval,
					DisOriginalTxNumber = DetailOriginalRxDisOriginalTxNumber,
					ExpectedServiceDate = DetailOriginalRxExpectedServiceDate.HasValue ? DetailOriginalRxExpectedServiceDate.Value.ToUniversalTime() : DetailOriginalRxExpectedServiceDate, 
					CreationDate = DetailOriginalRxCreationDate.ToUniversalTime(),
					CreationUserUniqueId = DetailOriginalRxCreationUserUniqueId,
					PrescriberUniqueId = DetailOriginalRxPrescriberUniqueId,
					PrescriberProfessionalType = DetailOriginalRxPrescriberProfessionalType,
					PrescriberEstablishmentUniqueId = DetailOriginalRxPrescriberEstablishmentUniqueId,
					HealthProfessional = DetailOriginalRxHealthProfessional,
					HealthProfessionalEstablishments = DetailOriginalRxHealthProfessionalEstablishments,
					HealthProfessionalRestrictions = DetailOriginalRxHealthProfessionalRestrictions,
					ProductPackUniqueId = DetailOriginalRxProductPackUniqueId,
					ProductUniqueId = DetailOriginalRxProductUniqueId,
					ImageUniqueId = DetailOriginalRxImageUniqueId,
					ProductIdentifier = DetailOriginalRxProductIdentifier,
					MedicationGenericName = DetailOriginalRxMedicationGenericName,
					ProductName = DetailOriginalRxProductName,
					MedicationStrength = DetailOriginalRxMedicationStrength,
					MedicationForm = DetailOriginalRxMedicationForm,
					ProductLegalStatus = DetailOriginalRxProductLegalStatus,
					MedicationFormDescription = DetailOriginalRxMedicationFormDescription,
					MedicationFormUniqueId = DetailOriginalRxMedicationFormUniqueId,
					DaysSupply = DetailOriginalRxDaysSupply,
					Sig = DetailOriginalRxSig,
					SigDecoded = DetailOriginalRxSigDecoded,
					SigDecodedNonLatin = DetailOriginalRxSigDecodedNonLatin,
					Indication = DetailOriginalRxIndication,
					IndicationDecoded = DetailOriginalRxIndicationDecoded,
					Compound = DetailOriginalRxCompound,
					IsPrn = DetailOriginalRxIsPrn,
					IsDevice = DetailOriginalRxIsDevice,
					HealthProfessionalDisLicenseExistsAtImport = DetailOriginalRxHealthProfessionalDisLicenseExistsAtImport,
				};
			}
			[NotifyWhenDirty]
			set
			{
				// A null assignment is replaced with a default instance, so every field is reset
				// to that instance's values instead of the setter throwing.
				if(value == null)
				{
					value = new RxOriginalPrescription();
				}

				// Set while the field-by-field copy is running, so other members can tell a bulk
				// load from a single edit.
				_isDetailOriginalRxChanging = true;

				// The outer All-scoped context stays open across every assignment below. Each
				// field setter opens its own context while this one is active.
				using (new PropertyContext(this, ContextViewModelEvent.All))
				{
					// Every assignment goes through the public setter, so fields whose value is
					// unchanged return early and record nothing.
					DetailOriginalRxUniqueId = value.UniqueId;
					DetailOriginalRxPrescriptionId = value.PrescriptionId;
					DetailOriginalRxPrescriptionIdentifier = value.PrescriptionIdentifier;
					DetailOriginalRxPatientUniqueId = value.PatientUniqueId;
					DetailOriginalRxRxNumber = value.RxNumber;
					// Mirrors the getter's conversion in reverse, so reading the property after
					// setting it yields UTC values again.
					DetailOriginalRxWrittenDate = value.WrittenDate.ToLocalTime();
					DetailOriginalRxQtyPrescribed = value.QtyPrescribed;
					DetailOriginalRxTotalQtyPrescribed = value.TotalQtyPrescribed;
					DetailOriginalRxNumberOfRefills = value.NumberOfRefills;
					DetailOriginalRxQtyMaxIssuedByService = value.QtyMaxIssuedByService;
					// The (DateTime?) cast is needed so both branches of the conditional have the
					// nullable type.
					DetailOriginalRxStopDate = value.StopDate.HasValue ? value.StopDate.Value.ToLocalTime() : (DateTime?)null;
					DetailOriginalRxRxExpiryDate = value.RxExpiryDate.HasValue ? value.RxExpiryDate.Value.ToLocalTime() : (DateTime?)null;
					DetailOriginalRxAttribute = value.Attribute;
					DetailOriginalRxRxPrescriberType = value.RxPrescriberType;
					DetailOriginalRxRxAuthoritativeSource = value.RxAuthoritativeSource;
					DetailOriginalRxRxLegalStatus = value.RxLegalStatus;
					DetailOriginalRxOriginalRxNumber = value.OriginalRxNumber;
					DetailOriginalRxRxStatus = value.RxStatus;
					DetailOriginalRxRxStatusDetail = value.RxStatusDetail;
					DetailOriginalRxRxStatusPrescriber = value.RxStatusPrescriber;
					DetailOriginalRxRxReleaseDetail = value.RxReleaseDetail;
					DetailOriginalRxTransferredInQty = value.TransferredInQty;
					DetailOriginalRxRxStatusNote = value.RxStatusNote;
					DetailOriginalRxHoaCalendar = value.HoaCalendar;
					DetailOriginalRxProductSelection = value.ProductSelection;
					DetailOriginalRxDUROptions = value.DUROptions;
					DetailOriginalRxTreatmentTypeUniqueId = value.TreatmentTypeUniqueId;
					DetailOriginalRxIndications = value.Indications;
					DetailOriginalRxTransfer = value.Transfer;
					DetailOriginalRxTransferIN = value.TransferIN;
					DetailOriginalRxRxDisNumber = value.RxDisNumber;
					DetailOriginalRxOriginalQtyPrescribed = value.OriginalQtyPrescribed;
					DetailOriginalRxOriginalTotalQtyPrescribed = value.OriginalTotalQtyPrescribed;
					DetailOriginalRxOriginalNumberOfRefills = value.OriginalNumberOfRefills;
					DetailOriginalRxOriginalAdministrationRouteUniqueId = value.OriginalAdministrationRouteUniqueId;
					DetailOriginalRxOriginalAdministrationRouteName = value.OriginalAdministrationRouteName;
					DetailOriginalRxOriginalMinimumRefillInterval = value.OriginalMinimumRefillInterval;
					DetailOriginalRxDisOriginalTxNumber = value.DisOriginalTxNumber;
					DetailOriginalRxExpectedServiceDate = value.ExpectedServiceDate.HasValue ? value.ExpectedServiceDate.Value.ToLocalTime() : (DateTime?)null;
					DetailOriginalRxCreationDate = value.CreationDate.ToLocalTime();
					DetailOriginalRxCreationUserUniqueId = value.CreationUserUniqueId;
					DetailOriginalRxPrescriberUniqueId = value.PrescriberUniqueId;
					DetailOriginalRxPrescriberProfessionalType = value.PrescriberProfessionalType;
					DetailOriginalRxPrescriberEstablishmentUniqueId = value.PrescriberEstablishmentUniqueId;
					DetailOriginalRxHealthProfessional = value.HealthProfessional;
					DetailOriginalRxHealthProfessionalEstablishments = value.HealthProfessionalEstablishments;
					DetailOriginalRxHealthProfessionalRestrictions = value.HealthProfessionalRestrictions;
					DetailOriginalRxProductPackUniqueId = value.ProductPackUniqueId;
					DetailOriginalRxProductUniqueId = value.ProductUniqueId;
					DetailOriginalRxImageUniqueId = value.ImageUniqueId;
					DetailOriginalRxProductIdentifier = value.ProductIdentifier;
					DetailOriginalRxMedicationGenericName = value.MedicationGenericName;
					DetailOriginalRxProductName = value.ProductName;
					DetailOriginalRxMedicationStrength = value.MedicationStrength;
					DetailOriginalRxMedicationForm = value.MedicationForm;
					DetailOriginalRxProductLegalStatus = value.ProductLegalStatus;
					DetailOriginalRxMedicationFormDescription = value.MedicationFormDescription;
					DetailOriginalRxMedicationFormUniqueId = value.MedicationFormUniqueId;
					DetailOriginalRxDaysSupply = value.DaysSupply;
					DetailOriginalRxSig = value.Sig;
					DetailOriginalRxSigDecoded = value.SigDecoded;
					DetailOriginalRxSigDecodedNonLatin = value.SigDecodedNonLatin;
					DetailOriginalRxIndication = value.Indication;
					DetailOriginalRxIndicationDecoded = value.IndicationDecoded;
					DetailOriginalRxCompound = value.Compound;
					DetailOriginalRxIsPrn = value.IsPrn;
					DetailOriginalRxIsDevice = value.IsDevice;
					DetailOriginalRxHealthProfessionalDisLicenseExistsAtImport = value.HealthProfessionalDisLicenseExistsAtImport;

					// Cleared before the using block disposes the outer context.
					_isDetailOriginalRxChanging = false;
				}
			}
		}
		#endregion
	    #region public bool IsDetailAdminServTrainingEnabled { get; set;}
		/// <summary>
		/// Enabled flag for the training section, gated by IsDetailEnabled. Changing it re-raises
		/// two child flags whose getters depend on it.
		/// </summary>
		public bool IsDetailAdminServTrainingEnabled
		{
			get { return _isdetailAdminServTrainingEnabled && IsDetailEnabled; }
			set
			{
				if(_isdetailAdminServTrainingEnabled == value)
				{
					return;
				}

				_isdetailAdminServTrainingEnabled = value;
				RaiseIsDetailAdminServTrainingEnabled();
			}
		}

		private void RaiseIsDetailAdminServTrainingEnabled()
		{
			RaisePropertyChanged("IsDetailAdminServTrainingEnabled");
			RaiseIsDetailAdminServTrainingAdminTrainingServiceListEnabled();
			RaiseIsDetailAdminServTrainingAdminTrainingServiceEnabled();
		}
		#endregion
	    #region public bool IsDetailAdminServTrainingVisible { get; set;}
		public bool IsDetailAdminServTrainingVisible
		{
			get { return _isdetailAdminServTrainingVisible && IsDetailVisible; }
			set
			{
				if(_isdetailAdminServTrainingVisible == value)
				{
					return;
				}

				_isdetailAdminServTrainingVisible = value;
				RaiseIsDetailAdminServTrainingVisible();
			}
		}

		private void RaiseIsDetailAdminServTrainingVisible()
		{
			RaisePropertyChanged("IsDetailAdminServTrainingVisible");
		}
		#endregion
		#region public RxAdminServTraining DetailAdminServTraining { get; set;}
		/// <summary>
		/// No members are copied in either direction. The getter returns a new default
		/// RxAdminServTraining, and the setter only toggles _isDetailAdminServTrainingChanging
		/// inside an All-scoped context.
		/// </summary>
		public RxAdminServTraining DetailAdminServTraining
		{
			get
			{


				return new RxAdminServTraining
				{
				};
			}
			[NotifyWhenDirty]
			set
			{
				// Null is replaced with a default instance, matching the DetailOriginalRx setter.
				if(value == null)
				{
					value = new RxAdminServTraining();
				}

				_isDetailAdminServTrainingChanging = true;

				using (new PropertyContext(this, ContextViewModelEvent.All))
				{
					_isDetailAdminServTrainingChanging = false;
				}
			}
		}
		#endregion
	    #region public bool IsDetailAdminServDrugTeachingDrugTeachingPrescriptionServiceUniqueIdEnabled { get; set;}
		/// <summary>
		/// This gating is two levels deep: the stored flag is ANDed with
		/// IsDetailAdminServDrugTeachingEnabled, which is itself ANDed with IsDetailEnabled. It
		/// reads true only when all three are true.
		/// </summary>
		public bool IsDetailAdminServDrugTeachingDrugTeachingPrescriptionServiceUniqueIdEnabled
		{
			get { return _isdetailAdminServDrugTeachingDrugTeachingPrescriptionServiceUniqueIdEnabled && IsDetailAdminServDrugTeachingEnabled; }
			set
			{
				if(_isdetailAdminServDrugTeachingDrugTeachingPrescriptionServiceUniqueIdEnabled == value)
				{
					return;
				}

				_isdetailAdminServDrugTeachingDrugTeachingPrescriptionServiceUniqueIdEnabled = value;
				RaiseIsDetailAdminServDrugTeachingDrugTeachingPrescriptionServiceUniqueIdEnabled();
			}
		}

		private void RaiseIsDetailAdminServDrugTeachingDrugTeachingPrescriptionServiceUniqueIdEnabled()
		{
			RaisePropertyChanged("IsDetailAdminServDrugTeachingDrugTeachingPrescriptionServiceUniqueIdEnabled");
		}
		#endregion
	    #region public Guid? DetailAdminServDrugTeachingDrugTeachingPrescriptionServiceUniqueId { get; set;}
		/// <summary>
		/// Unlike the original-prescription fields, this value records its change under
		/// ContextViewModelEvent.All instead of DataContext.
		/// </summary>
		public Guid? DetailAdminServDrugTeachingDrugTeachingPrescriptionServiceUniqueId
		{
			get { return _detailAdminServDrugTeachingDrugTeachingPrescriptionServiceUniqueId; }
			[NotifyWhenDirty]
			set
			{
				// Nullable Guid equality treats two nulls as equal, so assigning null while
				// already null returns early.
				if(value == _detailAdminServDrugTeachingDrugTeachingPrescriptionServiceUniqueId)
				{
					return;
				}

				using (new PropertyContext(this, ContextViewModelEvent.All))
				{
					PropertyContext.Current.Add("DetailAdminServDrugTeachingDrugTeachingPrescriptionServiceUniqueId");

					_detailAdminServDrugTeachingDrugTeachingPrescriptionServiceUniqueId = value;
				}
			}
		}

		/// <summary>
		/// Context-joining setter for the same Guid field, also using the All scope.
		/// </summary>
		protected Guid? IpDetailAdminServDrugTeachingDrugTeachingPrescriptionServiceUniqueId
		{
			set
			{
				if(value == _detailAdminServDrugTeachingDrugTeachingPrescriptionServiceUniqueId)
				{
					return;
				}

				var outerContext = PropertyContext.GetSafeContext(this, out var context, ContextViewModelEvent.All);
				context.Add("DetailAdminServDrugTeachingDrugTeachingPrescriptionServiceUniqueId");

				_detailAdminServDrugTeachingDrugTeachingPrescriptionServiceUniqueId = value;

				if(outerContext)
				{
					context.Dispose();
				}
			}
		}
		#endregion
	    #region public bool IsDetailAdminServDrugTeachingEnabled { get; set;}
		/// <summary>
		/// Parent of the drug-teaching service id flag. Changing it re-raises that single child
		/// flag.
		/// </summary>
		public bool IsDetailAdminServDrugTeachingEnabled
		{
			get { return _isdetailAdminServDrugTeachingEnabled && IsDetailEnabled; }
			set
			{
				if(_isdetailAdminServDrugTeachingEnabled == value)
				{
					return;
				}

				_isdetailAdminServDrugTeachingEnabled = value;
				RaiseIsDetailAdminServDrugTeachingEnabled();
			}
		}

		private void RaiseIsDetailAdminServDrugTeachingEnabled()
		{
			RaisePropertyChanged("IsDetailAdminServDrugTeachingEnabled");
			RaiseIsDetailAdminServDrugTeachingDrugTeachingPrescriptionServiceUniqueIdEnabled();
		}
		#endregion
	    #region public bool IsDetailAdminServDrugTeachingVisible { get; set;}
		/// <summary>
		/// Visibility of the drug-teaching section, gated by IsDetailVisible, with no child flags
		/// to re-raise.
		/// </summary>
		public bool IsDetailAdminServDrugTeachingVisible
		{
			get { return _isdetailAdminServDrugTeachingVisible && IsDetailVisible; }
			set
			{
				if(_isdetailAdminServDrugTeachingVisible == value)
				{
					return;
				}

				_isdetailAdminServDrugTeachingVisible = value;
				RaiseIsDetailAdminServDrugTeachingVisible();
			}
		}

		private void RaiseIsDetailAdminServDrugTeachingVisible()
		{
			RaisePropertyChanged("IsDetailAdminServDrugTeachingVisible");
		}
		#endregion
	}
}
