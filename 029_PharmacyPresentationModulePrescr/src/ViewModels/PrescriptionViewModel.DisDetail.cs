/*
 * Holds the DIS detail section of the prescription view model: the summary fields, the DIS
 * prescription data with the lists built from it, and the enabled and visible flags that screens
 * bind to. Each value has a public setter that opens its own PropertyContext and a protected Ip
 * setter that joins a context a caller already holds. The composite DisDetailDisSummary and
 * DisDetailDisInformations properties turn the individual properties into data contracts and back,
 * so whole records can be loaded or read in one step. Enabled and visible flags form a tree: a
 * child reads as true only while its own flag and its parent's flag are both true, so a parent
 * raises change notifications for its children. Setting the DIS prescription data rebuilds the
 * dispense, history and dispense instruction lists.
 */
#region

using System.Linq;
using Infrastructure.DataContract.Enum;
using Infrastructure.WPF;
using Pharmacy.DataContract.DIS;
using Pharmacy.DataContract.Prescription;
using Pharmacy.Presentation.Context;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.ViewModel.Interface;

#endregion

namespace Pharmacy.Presentation.Module.Prescription.ViewModels;

public partial class PrescriptionViewModel
{
    #region DisDetail-DisSummary-DesignatedEstablishmentUniqueId
    /// <summary>
    /// Nullable identifier of the designated establishment. Lifted equality on Guid? treats two
    /// nulls as equal, so assigning null when the field is already null returns before any context
    /// is opened.
    /// </summary>
    public System.Guid? DisDetailDisSummaryDesignatedEstablishmentUniqueId
    {
        get => _disDetailDisSummaryDesignatedEstablishmentUniqueId;
        [NotifyWhenDirty]
        set
        {
            if (value == _disDetailDisSummaryDesignatedEstablishmentUniqueId)
            {
                return;
            }
            // A new context with ContextViewModelEvent.All is opened and disposed around the
            // write. The setter records the property name in the context and does not call
            // RaisePropertyChanged itself.
            using (new PropertyContext(this, ContextViewModelEvent.All))
            {
                PropertyContext.Current.Add(nameof(DisDetailDisSummaryDesignatedEstablishmentUniqueId));
                _disDetailDisSummaryDesignatedEstablishmentUniqueId = value;
            }
        }
    }

    /// <summary>
    /// Write-only protected path for the same field, without the NotifyWhenDirty attribute the
    /// public setter carries. It is meant for code that may already be inside a PropertyContext,
    /// such as a batch load.
    /// </summary>
    protected System.Guid? IpDisDetailDisSummaryDesignatedEstablishmentUniqueId
    {
        set
        {
            if (value == _disDetailDisSummaryDesignatedEstablishmentUniqueId)
            {
                return;
            }
            // GetSafeContext reports whether this call created the context. When a caller's
            // context is already open, the name is added to that context instead of a new one.
            bool ownsContext = PropertyContext.GetSafeContext(this, out PropertyContext context, ContextViewModelEvent.All);
            context.Add(nameof(DisDetailDisSummaryDesignatedEstablishmentUniqueId));
            _disDetailDisSummaryDesignatedEstablishmentUniqueId = value;
            // Only a context this setter created is disposed here; disposing one owned by a caller
            // would close it while the caller is still using it, so a plain using block cannot be
            // used.
            if (ownsContext)
            {
                context.Dispose();
            }
        }
    }
    #endregion
    #region DisDetail-DisSummary-DisDesignatedEstablishment
    /// <summary>
    /// The establishment is compared by reference, not by content. A different instance with equal
    /// data still counts as a change, while changing the same instance in place and assigning it
    /// again is ignored.
    /// </summary>
    public DisServiceLocationDataContract? DisDetailDisSummaryDisDesignatedEstablishment
    {
        get => _disDetailDisSummaryDisDesignatedEstablishment;
        [NotifyWhenDirty]
        set
        {
            if (ReferenceEquals(value, _disDetailDisSummaryDisDesignatedEstablishment))
            {
                return;
            }
            using (new PropertyContext(this, ContextViewModelEvent.All))
            {
                PropertyContext.Current.Add(nameof(DisDetailDisSummaryDisDesignatedEstablishment));
                _disDetailDisSummaryDisDesignatedEstablishment = value;
            }
        }
    }

    /// <summary>
    /// Protected counterpart of the establishment setter; it uses the same reference check and the
    /// same context ownership rule as the other Ip setters.
    /// </summary>
    protected DisServiceLocationDataContract? IpDisDetailDisSummaryDisDesignatedEstablishment
    {
        set
        {
            if (ReferenceEquals(value, _disDetailDisSummaryDisDesignatedEstablishment))
            {
                return;
            }
            bool ownsContext = PropertyContext.GetSafeContext(this, out PropertyContext context, ContextViewModelEvent.All);
            context.Add(nameof(DisDetailDisSummaryDisDesignatedEstablishment));
            _disDetailDisSummaryDisDesignatedEstablishment = value;
            if (ownsContext)
            {
                context.Dispose();
            }
        }
    }

    /// <summary>
    /// Effective enabled state of the establishment field: the local flag ANDed with
    /// IsDisDetailDisSummaryEnabled. For example, with the local flag true and the summary
    /// disabled, the getter returns false.
    /// </summary>
    public bool IsDisDetailDisSummaryDisDesignatedEstablishmentEnabled
    {
        get => _isdisDetailDisSummaryDisDesignatedEstablishmentEnabled && IsDisDetailDisSummaryEnabled;
        set
        {
            if (_isdisDetailDisSummaryDisDesignatedEstablishmentEnabled == value)
            {
                return;
            }
            _isdisDetailDisSummaryDisDesignatedEstablishmentEnabled = value;
            // Only this property's own name is raised. A change to the summary flag reaches it
            // through RaiseIsDisDetailDisSummaryEnabled instead.
            RaiseIsDisDetailDisSummaryDisDesignatedEstablishmentEnabled();
        }
    }

    /// <summary>
    /// Called by the setter above and by RaiseIsDisDetailDisSummaryEnabled, so bindings read the
    /// combined value again whenever either input changes.
    /// </summary>
    private void RaiseIsDisDetailDisSummaryDisDesignatedEstablishmentEnabled()
    {
        RaisePropertyChanged(nameof(IsDisDetailDisSummaryDisDesignatedEstablishmentEnabled));
    }
    #endregion
    #region DisDetail-DisSummary-DesignatedEstablishmentNonSubstitutable
    /// <summary>
    /// Nullable flag, so null, true and false are three distinct stored states; equality is on
    /// bool? values, and null compared with null returns early.
    /// </summary>
    public bool? DisDetailDisSummaryDesignatedEstablishmentNonSubstitutable
    {
        get => _disDetailDisSummaryDesignatedEstablishmentNonSubstitutable;
        [NotifyWhenDirty]
        set
        {
            if (value == _disDetailDisSummaryDesignatedEstablishmentNonSubstitutable)
            {
                return;
            }
            using (new PropertyContext(this, ContextViewModelEvent.All))
            {
                PropertyContext.Current.Add(nameof(DisDetailDisSummaryDesignatedEstablishmentNonSubstitutable));
                _disDetailDisSummaryDesignatedEstablishmentNonSubstitutable = value;
            }
        }
    }

    /// <summary>
    /// Same context ownership rule as the other Ip setters: join an open context if there is one,
    /// and dispose only a context created here.
    /// </summary>
    protected bool? IpDisDetailDisSummaryDesignatedEstablishmentNonSubstitutable
    {
        set
        {
            if (value == _disDetailDisSummaryDesignatedEstablishmentNonSubstitutable)
            {
                return;
            }
            bool ownsContext = PropertyContext.GetSafeContext(this, out PropertyContext context, ContextViewModelEvent.All);
            context.Add(nameof(DisDetailDisSummaryDesignatedEstablishmentNonSubstitutable));
            _disDetailDisSummaryDesignatedEstablishmentNonSubstitutable = value;
            if (ownsContext)
            {
                context.Dispose();
            }
        }
    }

    /// <summary>
    /// Reads false whenever the summary section is disabled, whatever its own flag holds.
    /// </summary>
    public bool IsDisDetailDisSummaryDesignatedEstablishmentNonSubstitutableEnabled
    {
        get => _isdisDetailDisSummaryDesignatedEstablishmentNonSubstitutableEnabled && IsDisDetailDisSummaryEnabled;
        set
        {
            if (_isdisDetailDisSummaryDesignatedEstablishmentNonSubstitutableEnabled == value)
            {
                return;
            }
            _isdisDetailDisSummaryDesignatedEstablishmentNonSubstitutableEnabled = value;
            RaiseIsDisDetailDisSummaryDesignatedEstablishmentNonSubstitutableEnabled();
        }
    }

    private void RaiseIsDisDetailDisSummaryDesignatedEstablishmentNonSubstitutableEnabled()
    {
        RaisePropertyChanged(nameof(IsDisDetailDisSummaryDesignatedEstablishmentNonSubstitutableEnabled));
    }
    #endregion
    #region DisDetail-DisSummary-DisFirstFillSequence
    /// <summary>
    /// Nullable number copied to and from RxDisSummary.DisFirstFillSequence by the composite
    /// summary property; no range check is done here.
    /// </summary>
    public int? DisDetailDisSummaryDisFirstFillSequence
    {
        get => _disDetailDisSummaryDisFirstFillSequence;
        [NotifyWhenDirty]
        set
        {
            if (value == _disDetailDisSummaryDisFirstFillSequence)
            {
                return;
            }
            using (new PropertyContext(this, ContextViewModelEvent.All))
            {
                PropertyContext.Current.Add(nameof(DisDetailDisSummaryDisFirstFillSequence));
                _disDetailDisSummaryDisFirstFillSequence = value;
            }
        }
    }

    /// <summary>
    /// Protected setter for the first fill sequence, following the same equality check and context
    /// ownership rule as the public setter.
    /// </summary>
    protected int? IpDisDetailDisSummaryDisFirstFillSequence
    {
        set
        {
            if (value == _disDetailDisSummaryDisFirstFillSequence)
            {
                return;
            }
            bool ownsContext = PropertyContext.GetSafeContext(this, out PropertyContext context, ContextViewModelEvent.All);
            context.Add(nameof(DisDetailDisSummaryDisFirstFillSequence));
            _disDetailDisSummaryDisFirstFillSequence = value;
            if (ownsContext)
            {
                context.Dispose();
            }
        }
    }

    /// <summary>
    /// Combined enabled state of the first fill sequence field; its local flag is ANDed with the
    /// summary flag.
    /// </summary>
    public bool IsDisDetailDisSummaryDisFirstFillSequenceEnabled
    {
        get => _isdisDetailDisSummaryDisFirstFillSequenceEnabled && IsDisDetailDisSummaryEnabled;
        set
        {
            if (_isdisDetailDisSummaryDisFirstFillSequenceEnabled == value)
            {
                return;
            }
            _isdisDetailDisSummaryDisFirstFillSequenceEnabled = value;
            RaiseIsDisDetailDisSummaryDisFirstFillSequenceEnabled();
        }
    }

    private void RaiseIsDisDetailDisSummaryDisFirstFillSequenceEnabled()
    {
        RaisePropertyChanged(nameof(IsDisDetailDisSummaryDisFirstFillSequenceEnabled));
    }
    #endregion
    #region DisDetail-DisSummary

    /// <summary>
    /// Summary-level enabled flag. It is ANDed with IsDisDetailEnabled, so disabling the DIS detail
    /// disables the whole summary and, through the child getters, every field beneath it.
    /// </summary>
    public bool IsDisDetailDisSummaryEnabled
    {
        // Worked case: _isdisDetailDisSummaryEnabled true and IsDisDetailEnabled false gives
        // false; both must be true for the summary and its fields to be editable.
        get => _isdisDetailDisSummaryEnabled && IsDisDetailEnabled;
        set
        {
            if (_isdisDetailDisSummaryEnabled == value)
            {
                return;
            }
            _isdisDetailDisSummaryEnabled = value;
            RaiseIsDisDetailDisSummaryEnabled();
        }
    }

    /// <summary>
    /// Each child Enabled getter reads this property, so a change here must raise every child's
    /// notification as well. A new summary field with its own Enabled property needs its raise call
    /// added to this list, or its binding will keep a stale state.
    /// </summary>
    private void RaiseIsDisDetailDisSummaryEnabled()
    {
        RaisePropertyChanged(nameof(IsDisDetailDisSummaryEnabled));
        // The order of these calls only sets the order of the PropertyChanged events; each one
        // raises a single property name.
        RaiseIsDisDetailDisSummaryIndicationCodeUniqueIdEnabled();
        RaiseIsDisDetailDisSummaryIsPaperAuthoritativeSourceEnabled();
        RaiseIsDisDetailDisSummaryIsPrescriptionTransferredEnabled();
        RaiseIsDisDetailDisSummaryDisDispenseAllowedEndedDateEnabled();
        RaiseIsDisDetailDisSummaryIndicationTypeEnabled();
        RaiseIsDisDetailDisSummaryIndicationDescriptionEnabled();
        RaiseIsDisDetailDisSummaryTxDisNumberEnabled();
        RaiseIsDisDetailDisSummaryRxDisNumberEnabled();
        RaiseIsDisDetailDisSummaryTreatmentTypeTextEnabled();
        RaiseIsDisDetailDisSummaryPrescriptionIndicationsEnabled();
        RaiseIsDisDetailDisSummaryPickupDateEnabled();
        RaiseIsDisDetailDisSummaryRxAuthoritativeSourceEnabled();
        RaiseIsDisDetailDisSummaryPreviousRxDisNumberEnabled();
        RaiseIsDisDetailDisSummaryDisExcludedEnabled();
        RaiseIsDisDetailDisSummaryRxReleaseDetailEnabled();
        RaiseIsDisDetailDisSummaryDisOriginalImportDataEnabled();
        RaiseIsDisDetailDisSummaryIsDisEnabled();
        RaiseIsDisDetailDisSummaryIsDeviceEnabled();
        RaiseIsDisDetailDisSummaryDisNoteEnabled();
        RaiseIsDisDetailDisSummaryDisDerivedFromEnabled();
        RaiseIsDisDetailDisSummaryDisRegistrySourceEnabled();
        RaiseIsDisDetailDisSummaryDisPrescriberEstablishmentUniqueIdEnabled();
        RaiseIsDisDetailDisSummaryDisPrescriberEstablishmentEnabled();
        RaiseIsDisDetailDisSummaryPreviousRxUniqueIdEnabled();
        RaiseIsDisDetailDisSummaryImportDisNumberEnabled();
        RaiseIsDisDetailDisSummaryPrescriptionSourceEnabled();
        RaiseIsDisDetailDisSummaryPrescriptionExtensionUniqueIdEnabled();
        RaiseIsDisDetailDisSummaryDisPrescriberLocationIdEnabled();
        RaiseIsDisDetailDisSummaryDisPrescriberLocationTypeEnabled();
        RaiseIsDisDetailDisSummaryDisPrescriberLocationTypeDescriptionEnabled();
        RaiseIsDisDetailDisSummaryDisPrescriberLocationNameEnabled();
        RaiseIsDisDetailDisSummaryDisPrescriberLocationStreetAddressEnabled();
        RaiseIsDisDetailDisSummaryDisPrescriberLocationCityEnabled();
        RaiseIsDisDetailDisSummaryDisPrescriberLocationProvinceEnabled();
        RaiseIsDisDetailDisSummaryDisPrescriberLocationCountryEnabled();
        RaiseIsDisDetailDisSummaryDisPrescriberLocationPostalCodeEnabled();
        RaiseIsDisDetailDisSummaryDisPrescriberLocationPhoneNumberEnabled();
        RaiseIsDisDetailDisSummaryDisExceptionDrugCodeEnabled();
        RaiseIsDisDetailDisSummaryDisExceptionDrugCodeDescriptionEnabled();
        RaiseIsDisDetailDisSummaryDisContainerTypeUniqueIdEnabled();
        RaiseIsDisDetailDisSummaryDisContainerTypeDescriptionEnabled();
        RaiseIsDisDetailDisSummaryDisContainerQtyEnabled();
        RaiseIsDisDetailDisSummaryDisContainerQtyUnitEnabled();
        RaiseIsDisDetailDisSummaryMedicationDescriptionEnabled();
        RaiseIsDisDetailDisSummaryDisDosageInstructionsEnabled();
        RaiseIsDisDetailDisSummaryDesignatedEstablishmentUniqueIdEnabled();
        RaiseIsDisDetailDisSummaryDisDesignatedEstablishmentEnabled();
        RaiseIsDisDetailDisSummaryDesignatedEstablishmentNonSubstitutableEnabled();
        RaiseIsDisDetailDisSummaryDisFirstFillSequenceEnabled();
    }

    /// <summary>
    /// Visibility is combined the same way as the enabled flag, ANDed with IsDisDetailVisible. The
    /// raise method below only notifies this property's own name.
    /// </summary>
    public bool IsDisDetailDisSummaryVisible
    {
        get => _isdisDetailDisSummaryVisible && IsDisDetailVisible;
        set
        {
            if (_isdisDetailDisSummaryVisible == value)
            {
                return;
            }
            _isdisDetailDisSummaryVisible = value;
            RaiseIsDisDetailDisSummaryVisible();
        }
    }

    private void RaiseIsDisDetailDisSummaryVisible()
    {
        RaisePropertyChanged(nameof(IsDisDetailDisSummaryVisible));
    }

    /// <summary>
    /// Composite view of the whole summary, used to load a record into the view model or to read
    /// one out of it.
    /// </summary>
    public RxDisSummary DisDetailDisSummary
    {
        // A new RxDisSummary is built on every read from the current property values. Changing the
        // returned object does not change the view model; the changed object has to be assigned
        // back through the setter.
        get => new()
        {
            TxDisNumber = DisDetailDisSummaryTxDisNumber,
            RxDisNumber = DisDetailDisSummaryRxDisNumber,
            TreatmentTypeText = DisDetailDisSummaryTreatmentTypeText,
            PrescriptionIndications = DisDetailDisSummaryPrescriptionIndications,
            PickupDate = DisDetailDisSummaryPickupDate?.ToUniversalTime(),
            RxAuthoritativeSource = DisDetailDisSummaryRxAuthoritativeSource,
            PreviousRxDisNumber = DisDetailDisSummaryPreviousRxDisNumber,
            DisExcluded = DisDetailDisSummaryDisExcluded,
            RxReleaseDetail = DisDetailDisSummaryRxReleaseDetail,
            DisOriginalImportData = DisDetailDisSummaryDisOriginalImportData,
            IsDis = DisDetailDisSummaryIsDis,
            IsDevice = DisDetailDisSummaryIsDevice,
            DisNote = DisDetailDisSummaryDisNote,
            DisDerivedFrom = DisDetailDisSummaryDisDerivedFrom,
            DisRegistrySource = DisDetailDisSummaryDisRegistrySource,
            DisPrescriberEstablishmentUniqueId = DisDetailDisSummaryDisPrescriberEstablishmentUniqueId,
            DisPrescriberEstablishment = DisDetailDisSummaryDisPrescriberEstablishment,
            PreviousRxUniqueId = DisDetailDisSummaryPreviousRxUniqueId,
            ImportDisNumber = DisDetailDisSummaryImportDisNumber,
            PrescriptionSource = DisDetailDisSummaryPrescriptionSource,
            PrescriptionExtensionUniqueId = DisDetailDisSummaryPrescriptionExtensionUniqueId,
            DisPrescriberLocationId = DisDetailDisSummaryDisPrescriberLocationId,
            DisPrescriberLocationType = DisDetailDisSummaryDisPrescriberLocationType,
            DisPrescriberLocationTypeDescription = DisDetailDisSummaryDisPrescriberLocationTypeDescription,
            DisPrescriberLocationName = DisDetailDisSummaryDisPrescriberLocationName,
            DisPrescriberLocationStreetAddress = DisDetailDisSummaryDisPrescriberLocationStreetAddress,
            DisPrescriberLocationCity = DisDetailDisSummaryDisPrescriberLocationCity,
            DisPrescriberLocationProvince = DisDetailDisSummaryDisPrescriberLocationProvince,
            DisPrescriberLocationCountry = DisDetailDisSummaryDisPrescriberLocationCountry,
            DisPrescriberLocationPostalCode = DisDetailDisSummaryDisPrescriberLocationPostalCode,
            DisPrescriberLocationPhoneNumber = DisDetailDisSummaryDisPrescriberLocationPhoneNumber,
            DisExceptionDrugCode = DisDetailDisSummaryDisExceptionDrugCode,
            DisExceptionDrugCodeDescription = DisDetailDisSummaryDisExceptionDrugCodeDescription,
            DisContainerTypeUniqueId = DisDetailDisSummaryDisContainerTypeUniqueId,
            DisContainerTypeDescription = DisDetailDisSummaryDisContainerTypeDescription,
            DisContainerQty = DisDetailDisSummaryDisContainerQty,
            DisContainerQtyUnit = DisDetailDisSummaryDisContainerQtyUnit,
            MedicationDescription = DisDetailDisSummaryMedicationDescription,
            DisDosageInstructions = DisDetailDisSummaryDisDosageInstructions,
            DesignatedEstablishmentUniqueId = DisDetailDisSummaryDesignatedEstablishmentUniqueId,
            DisDesignatedEstablishment = DisDetailDisSummaryDisDesignatedEstablishment,
            DesignatedEstablishmentNonSubstitutable = DisDetailDisSummaryDesignatedEstablishmentNonSubstitutable,
            DisFirstFillSequence = DisDetailDisSummaryDisFirstFillSequence,
        };
        // PickupDate is stored locally as local time and converted to universal time in the
        // getter, with ToLocalTime here on the way in, so the contract always carries UTC.
        [NotifyWhenDirty]
        set
        {
            // A null value is replaced by a new RxDisSummary, so assigning null resets every
            // summary field to that type's defaults instead of throwing.
            if (value == null)
            {
                value = new RxDisSummary();
            }
            // The flag stays true while the fields below are assigned one by one, for code
            // elsewhere in the class that reads it during a bulk load.
            _isDisDetailDisSummaryChanging = true;
            // The public setters each open their own context, and all of them run inside this
            // outer context. Fields whose values are unchanged return early and are skipped.
            using (new PropertyContext(this, ContextViewModelEvent.All))
            {
                DisDetailDisSummaryTxDisNumber = value.TxDisNumber;
                DisDetailDisSummaryRxDisNumber = value.RxDisNumber;
                DisDetailDisSummaryTreatmentTypeText = value.TreatmentTypeText;
                DisDetailDisSummaryPrescriptionIndications = value.PrescriptionIndications;
                // The conversion back to local time pairs with ToUniversalTime in the getter; a
                // value read out and assigned back returns to the same instant.
                DisDetailDisSummaryPickupDate = value.PickupDate?.ToLocalTime();
                DisDetailDisSummaryRxAuthoritativeSource = value.RxAuthoritativeSource;
                DisDetailDisSummaryPreviousRxDisNumber = value.PreviousRxDisNumber;
                DisDetailDisSummaryDisExcluded = value.DisExcluded;
                DisDetailDisSummaryRxReleaseDetail = value.RxReleaseDetail;
                DisDetailDisSummaryDisOriginalImportData = value.DisOriginalImportData;
                DisDetailDisSummaryIsDis = value.IsDis;
                DisDetailDisSummaryIsDevice = value.IsDevice;
                DisDetailDisSummaryDisNote = value.DisNote;
                DisDetailDisSummaryDisDerivedFrom = value.DisDerivedFrom;
                DisDetailDisSummaryDisRegistrySource = value.DisRegistrySource;
                DisDetailDisSummaryDisPrescriberEstablishmentUniqueId = value.DisPrescriberEstablishmentUniqueId;
                DisDetailDisSummaryDisPrescriberEstablishment = value.DisPrescriberEstablishment;
                DisDetailDisSummaryPreviousRxUniqueId = value.PreviousRxUniqueId;
                DisDetailDisSummaryImportDisNumber = value.ImportDisNumber;
                DisDetailDisSummaryPrescriptionSource = value.PrescriptionSource;
                DisDetailDisSummaryPrescriptionExtensionUniqueId = value.PrescriptionExtensionUniqueId;
                DisDetailDisSummaryDisPrescriberLocationId = value.DisPrescriberLocationId;
                DisDetailDisSummaryDisPrescriberLocationType = value.DisPrescriberLocationType;
                DisDetailDisSummaryDisPrescriberLocationTypeDescription = value.DisPrescriberLocationTypeDescription;
                DisDetailDisSummaryDisPrescriberLocationName = value.DisPrescriberLocationName;
                DisDetailDisSummaryDisPrescriberLocationStreetAddress = value.DisPrescriberLocationStreetAddress;
                DisDetailDisSummaryDisPrescriberLocationCity = value.DisPrescriberLocationCity;
                DisDetailDisSummaryDisPrescriberLocationProvince = value.DisPrescriberLocationProvince;
                DisDetailDisSummaryDisPrescriberLocationCountry = value.DisPrescriberLocationCountry;
                DisDetailDisSummaryDisPrescriberLocationPostalCode = value.DisPrescriberLocationPostalCode;
                DisDetailDisSummaryDisPrescriberLocationPhoneNumber = value.DisPrescriberLocationPhoneNumber;
                DisDetailDisSummaryDisExceptionDrugCode = value.DisExceptionDrugCode;
                DisDetailDisSummaryDisExceptionDrugCodeDescription = value.DisExceptionDrugCodeDescription;
                DisDetailDisSummaryDisContainerTypeUniqueId = value.DisContainerTypeUniqueId;
                DisDetailDisSummaryDisContainerTypeDescription = value.DisContainerTypeDescription;
                DisDetailDisSummaryDisContainerQty = value.DisContainerQty;
                DisDetailDisSummaryDisContainerQtyUnit = value.DisContainerQtyUnit;
                DisDetailDisSummaryMedicationDescription = value.MedicationDescription;
                DisDetailDisSummaryDisDosageInstructions = value.DisDosageInstructions;
                DisDetailDisSummaryDesignatedEstablishmentUniqueId = value.DesignatedEstablishmentUniqueId;
                DisDetailDisSummaryDisDesignatedEstablishment = value.DisDesignatedEstablishment;
                DisDetailDisSummaryDesignatedEstablishmentNonSubstitutable = value.DesignatedEstablishmentNonSubstitutable;
                DisDetailDisSummaryDisFirstFillSequence = value.DisFirstFillSequence;
                // The flag is reset inside the using block, so it is already false when the outer
                // context is disposed.
                _isDisDetailDisSummaryChanging = false;
            }
        }
    }
    #endregion
    #region DisDetail-DisInformations-DisPrescriptionSpecific
    /// <summary>
    /// The DIS prescription data, compared by reference. After a change the dependent lists are
    /// rebuilt inside the same context.
    /// </summary>
    public DisPrescriptionSpecificDataContract? DisDetailDisInformationsDisPrescriptionSpecific
    {
        get => _disDetailDisInformationsDisPrescriptionSpecific;
        [NotifyWhenDirty]
        set
        {
            if (ReferenceEquals(value, _disDetailDisInformationsDisPrescriptionSpecific))
            {
                return;
            }
            using (new PropertyContext(this, ContextViewModelEvent.All))
            {
                PropertyContext.Current.Add(nameof(DisDetailDisInformationsDisPrescriptionSpecific));
                _disDetailDisInformationsDisPrescriptionSpecific = value;
                // The rebuild runs after the field assignment because
                // RefreshDisDetailInformationLists reads the field, not the incoming value.
                RefreshDisDetailInformationLists();
            }
        }
    }

    /// <summary>
    /// Protected setter that joins a context a caller already holds, and it rebuilds the lists just
    /// as the public setter does.
    /// </summary>
    protected DisPrescriptionSpecificDataContract? IpDisDetailDisInformationsDisPrescriptionSpecific
    {
        set
        {
            if (ReferenceEquals(value, _disDetailDisInformationsDisPrescriptionSpecific))
            {
                return;
            }
            bool ownsContext = PropertyContext.GetSafeContext(this, out PropertyContext context, ContextViewModelEvent.All);
            context.Add(nameof(DisDetailDisInformationsDisPrescriptionSpecific));
            _disDetailDisInformationsDisPrescriptionSpecific = value;
            // The lists are refreshed before the context is disposed, so their notifications are
            // raised while the context is still open.
            RefreshDisDetailInformationLists();
            if (ownsContext)
            {
                context.Dispose();
            }
        }
    }

    /// <summary>
    /// Enabled only while both its own flag and IsDisDetailDisInformationsEnabled are true.
    /// </summary>
    public bool IsDisDetailDisInformationsDisPrescriptionSpecificEnabled
    {
        get => _isdisDetailDisInformationsDisPrescriptionSpecificEnabled && IsDisDetailDisInformationsEnabled;
        set
        {
            if (_isdisDetailDisInformationsDisPrescriptionSpecificEnabled == value)
            {
                return;
            }
            _isdisDetailDisInformationsDisPrescriptionSpecificEnabled = value;
            RaiseIsDisDetailDisInformationsDisPrescriptionSpecificEnabled();
        }
    }

    private void RaiseIsDisDetailDisInformationsDisPrescriptionSpecificEnabled()
    {
        RaisePropertyChanged(nameof(IsDisDetailDisInformationsDisPrescriptionSpecificEnabled));
    }
    #endregion
    #region DisDetail-DisInformations

    /// <summary>
    /// Informations-level enabled flag, ANDed with IsDisDetailEnabled just as the summary flag is.
    /// </summary>
    public bool IsDisDetailDisInformationsEnabled
    {
        get => _isdisDetailDisInformationsEnabled && IsDisDetailEnabled;
        set
        {
            if (_isdisDetailDisInformationsEnabled == value)
            {
                return;
            }
            _isdisDetailDisInformationsEnabled = value;
            RaiseIsDisDetailDisInformationsEnabled();
        }
    }

    /// <summary>
    /// The prescription specific field is the only child of the informations group here, so it is
    /// the only child notification raised.
    /// </summary>
    private void RaiseIsDisDetailDisInformationsEnabled()
    {
        RaisePropertyChanged(nameof(IsDisDetailDisInformationsEnabled));
        RaiseIsDisDetailDisInformationsDisPrescriptionSpecificEnabled();
    }

    /// <summary>
    /// Visible only while the local flag and IsDisDetailVisible are both true.
    /// </summary>
    public bool IsDisDetailDisInformationsVisible
    {
        get => _isdisDetailDisInformationsVisible && IsDisDetailVisible;
        set
        {
            if (_isdisDetailDisInformationsVisible == value)
            {
                return;
            }
            _isdisDetailDisInformationsVisible = value;
            RaiseIsDisDetailDisInformationsVisible();
        }
    }

    private void RaiseIsDisDetailDisInformationsVisible()
    {
        RaisePropertyChanged(nameof(IsDisDetailDisInformationsVisible));
    }

    /// <summary>
    /// Composite wrapper over the single DisPrescriptionSpecific value; the getter returns a new
    /// RxDisInformation on each read.
    /// </summary>
    public RxDisInformation DisDetailDisInformations
    {
        get => new()
        {
            DisPrescriptionSpecific = DisDetailDisInformationsDisPrescriptionSpecific,
        };
        [NotifyWhenDirty]
        set
        {
            // Null is replaced by an empty RxDisInformation, which sets DisPrescriptionSpecific to
            // that type's default and rebuilds the lists from it.
            if (value == null)
            {
                value = new RxDisInformation();
            }
            // Set for the duration of the assignment and cleared before the context closes, just
            // as with the summary's changing flag.
            _isDisDetailDisInformationsChanging = true;
            using (new PropertyContext(this, ContextViewModelEvent.All))
            {
                DisDetailDisInformationsDisPrescriptionSpecific = value.DisPrescriptionSpecific;
                _isDisDetailDisInformationsChanging = false;
            }
        }
    }
    #endregion
    #region DisDetail-Observations-Observations
    /// <summary>
    /// Enabled only while both the local flag and IsDisDetailObservationsEnabled are true.
    /// </summary>
    public bool IsDisDetailObservationsObservationsEnabled
    {
        get => _isdisDetailObservationsObservationsEnabled && IsDisDetailObservationsEnabled;
        set
        {
            if (_isdisDetailObservationsObservationsEnabled == value)
            {
                return;
            }
            _isdisDetailObservationsObservationsEnabled = value;
            RaiseIsDisDetailObservationsObservationsEnabled();
        }
    }

    private void RaiseIsDisDetailObservationsObservationsEnabled()
    {
        RaisePropertyChanged(nameof(IsDisDetailObservationsObservationsEnabled));
    }
    #endregion

    #region DisDetail-DisInformations-DisDispenses

    /// <summary>Gets the DIS dispenses of the prescription, listed by the DIS dispense views.</summary>
    public ObservableConcurrentCollection<IDisDispenseItemViewModel> DisDetailInformationDisDispenses => _disDetailInformationDisDispenses;

    /// <summary>Gets the DIS history of the prescription, listed by the DIS history views.</summary>
    public ObservableConcurrentCollection<IDisPrescriptionHistoryItemViewModel> DisDetailInformationPrescriptionHistory => _disDetailInformationPrescriptionHistory;

    /// <summary>Gets the DIS refusals of the prescription, listed by the DIS refusal view.</summary>
    public ObservableConcurrentCollection<IDisRefusalItemViewModel> DisDetailInformationRefusals => _disDetailInformationRefusals;

    /// <summary>Gets the DIS dispense instructions of the prescription, listed by the DIS dispense instruction views.</summary>
    public ObservableConcurrentCollection<DisDispenseInstructionItemViewModel> DispenseInstructions => _dispenseInstructions;

    /// <summary>
    /// Lists the dispenses, the history and the dispense instructions that the DIS prescription
    /// carries; the lists are empty without one.
    /// </summary>
    private void RefreshDisDetailInformationLists()
    {
        // Reads the stored field once, so every list below is built from the same instance even if
        // the field changes later.
        var disPrescriptionSpecific = _disDetailDisInformationsDisPrescriptionSpecific;
        // Dispenses and history are replaced with new collection instances, each entry wrapped in
        // a new item view model. A null prescription or a null list gives an empty collection.
        _disDetailInformationDisDispenses = new ObservableConcurrentCollection<IDisDispenseItemViewModel>(
            (disPrescriptionSpecific?.Dispenses ?? Enumerable.Empty<DisDispenseDataContract>()).Select(d => (IDisDispenseItemViewModel)new DisDispenseItemViewModel(d)));
        _disDetailInformationPrescriptionHistory = new ObservableConcurrentCollection<IDisPrescriptionHistoryItemViewModel>(
            (disPrescriptionSpecific?.History ?? Enumerable.Empty<DisMedicationPrescriptionHistDataContract>()).Select(h => (IDisPrescriptionHistoryItemViewModel)new DisPrescriptionHistoryItemViewModel(h)));
        // Dispense instructions are cleared and refilled in place, so the instance bound to
        // DispenseInstructions stays the same and no change notification for that property is
        // needed.
        _dispenseInstructions.Clear();
        foreach (var dispenseInstruction in disPrescriptionSpecific?.DispenseInstructions ?? Enumerable.Empty<DetailDispenseInstruction>())
        {
            _dispenseInstructions.Add(new DisDispenseInstructionItemViewModel { DisDispensseInstruction = dispenseInstruction });
        }
        // New notifications are needed for the two replaced collections, because the bindings
        // still point at the old instances.
        RaisePropertyChanged(nameof(DisDetailInformationDisDispenses));
        RaisePropertyChanged(nameof(DisDetailInformationPrescriptionHistory));
        // The count is raised because the instruction list was refilled in place and its size may
        // have changed.
        RaisePropertyChanged(nameof(DispenseInstructionsCount));
    }

    /// <summary>Gets or sets the dispense selected in the DIS dispense list.</summary>
    public IDisDispenseItemViewModel DisDetailInformationCurrentDisDispense
    {
        // Selected dispense. Rebuilding the dispense list does not change this field.
        get => _disDetailInformationCurrentDisDispense;
        set
        {
            // No equality check is made, so every assignment raises PropertyChanged, even when the
            // same item is assigned again.
            _disDetailInformationCurrentDisDispense = value;
            RaisePropertyChanged(nameof(DisDetailInformationCurrentDisDispense));
        }
    }
    #endregion
};
