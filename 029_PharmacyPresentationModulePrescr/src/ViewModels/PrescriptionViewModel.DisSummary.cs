/*
 * Exposes the fields of the dis summary section, under dis detail, as bindable properties on the
 * prescription view model, in the same pattern for each field. Each enabled property reports true
 * only when both its own stored flag and IsDisDetailDisSummaryEnabled are true, and raises a
 * change notification whenever its stored flag actually changes. Each public value setter ignores
 * an unchanged value, then opens a fresh PropertyContext for ContextViewModelEvent.All, records
 * the property name in it and stores the value before the context is disposed. Each protected Ip
 * setter does the same through PropertyContext.GetSafeContext, which lets it join a context an
 * outer caller already opened and dispose only one it created itself. Pickup date is the one field
 * with a side effect: clearing it through the public setter outside a data-context, dis detail or
 * dis summary change deletes the RxPickUp stakeholder.
 */
using Infrastructure.Common;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Security;
using Infrastructure.Proxy;
using Infrastructure.WPF;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using Pharmacy.Common;
using Pharmacy.DataContract.Note;
using Pharmacy.DataContract.Prescription;
using Pharmacy.DataContract.Prescription.Enum;
using Pharmacy.Presentation.Composite;
using Pharmacy.Presentation.Container.Interface.Prescription;
using Pharmacy.Presentation.Context;
using Pharmacy.Presentation.Module.Note.Interface;
using Pharmacy.Presentation.Module.Note.Views;
using Pharmacy.Presentation.Module.Prescription.Interface;
using Pharmacy.Presentation.Module.Prescription.Views;
using Pharmacy.Presentation.ViewModelService.Navigation;
using Pharmacy.Presentation.Workflow;
using System;
using System.Linq;

namespace Pharmacy.Presentation.Module.Prescription.ViewModels;

public partial class PrescriptionViewModel
    : CompositeViewModel,
     IPrescriptionViewModel,
    IDashboardEventProvider,
    IContextViewModel,
    IViewModelNavigationService,
    INavigationService
{
    #region dis detail dis summary

      /// <summary>
      /// Raises a change notification under the name IsDisDetailDisSummaryTreatmentTypeTextEnabled;
      /// the string must match the bound property name exactly, or the binding will not refresh.
      /// </summary>
      private void RaiseIsDisDetailDisSummaryTreatmentTypeTextEnabled()
    {
        this.RaisePropertyChanged("IsDisDetailDisSummaryTreatmentTypeTextEnabled");
    }
    /// <summary>
    /// StringDataContract is compared by reference, so a different instance with identical content
    /// still counts as a change and records the property name.
    /// </summary>
    public StringDataContract DisDetailDisSummaryTreatmentTypeText
    {
        get
        {
            return _disDetailDisSummaryTreatmentTypeText;
        }
        [NotifyWhenDirty]
        set
        {
            if (ReferenceEquals(value, _disDetailDisSummaryTreatmentTypeText))
                return;

            // The new context is read back through PropertyContext.Current to add the name. The
            // field is assigned inside the using block, so the context is disposed only after the
            // new value is stored, and anything it does on disposal sees that value.
            using (PropertyContext propContext = new PropertyContext(this, ContextViewModelEvent.All))
            {
                PropertyContext.Current.Add("DisDetailDisSummaryTreatmentTypeText");
                _disDetailDisSummaryTreatmentTypeText = value;
            }
        }
    }

    /// <summary>
    /// Write-only counterpart of DisDetailDisSummaryTreatmentTypeText for code that fills the view
    /// model. If a caller already holds an open context and assigns several Ip properties, all of
    /// their names go into that one context and none of the setters disposes it. With no open
    /// context, each assignment creates and disposes its own.
    /// </summary>
    protected StringDataContract IpDisDetailDisSummaryTreatmentTypeText
    {
        set
        {
            if (ReferenceEquals(value, _disDetailDisSummaryTreatmentTypeText))
                return;

            PropertyContext context;
            // isNew is true only when GetSafeContext created the context here; otherwise the
            // context belongs to an outer caller.
            bool isNew = PropertyContext.GetSafeContext(this, out context, ContextViewModelEvent.All);
            context.Add("DisDetailDisSummaryTreatmentTypeText");
            _disDetailDisSummaryTreatmentTypeText = value;
            // Disposes only a context this setter created. Disposing a borrowed one would close it
            // while the outer caller is still adding names to it.
            if (isNew)
                context.Dispose();

        }
    }

    /// <summary>
    /// The effective state combines two flags. For example, a stored flag of true with
    /// IsDisDetailDisSummaryEnabled false reads as false, so the whole section can be disabled
    /// without touching each field's own flag.
    /// </summary>
    public bool IsDisDetailDisSummaryPrescriptionIndicationsEnabled
    {
        get
        {
            return (_isdisDetailDisSummaryPrescriptionIndicationsEnabled && IsDisDetailDisSummaryEnabled);
        }
        set
        {
            // The comparison uses the stored flag, not the getter's combined result. Setting true
            // while the section is disabled therefore still stores the flag and raises a
            // notification, even though the getter keeps returning false.
            if (_isdisDetailDisSummaryPrescriptionIndicationsEnabled == value)
                return;

            _isdisDetailDisSummaryPrescriptionIndicationsEnabled = value;
            RaiseIsDisDetailDisSummaryPrescriptionIndicationsEnabled();
        }
    }

    private void RaiseIsDisDetailDisSummaryPrescriptionIndicationsEnabled()
    {
        this.RaisePropertyChanged("IsDisDetailDisSummaryPrescriptionIndicationsEnabled");
    }

    /// <summary>
    /// The indications contract is compared by reference, so replacing it with an equal but
    /// distinct instance still records a change.
    /// </summary>
    public PrescriptionIndicationsDataContract DisDetailDisSummaryPrescriptionIndications
    {
        get
        {
            return _disDetailDisSummaryPrescriptionIndications;
        }
        [NotifyWhenDirty]
        set
        {
            if (ReferenceEquals(value, _disDetailDisSummaryPrescriptionIndications))
                return;

            using (PropertyContext propContext = new PropertyContext(this, ContextViewModelEvent.All))
            {
                PropertyContext.Current.Add("DisDetailDisSummaryPrescriptionIndications");
                _disDetailDisSummaryPrescriptionIndications = value;
            }
        }
    }

    /// <summary>
    /// Loading-path setter for the indications, following the shared-context pattern described for
    /// IpDisDetailDisSummaryTreatmentTypeText.
    /// </summary>
    protected PrescriptionIndicationsDataContract IpDisDetailDisSummaryPrescriptionIndications
    {
        set
        {
            if (ReferenceEquals(value, _disDetailDisSummaryPrescriptionIndications))
                return;

            PropertyContext context;
            bool isNew = PropertyContext.GetSafeContext(this, out context, ContextViewModelEvent.All);
            context.Add("DisDetailDisSummaryPrescriptionIndications");
            _disDetailDisSummaryPrescriptionIndications = value;
            if (isNew)
                context.Dispose();

        }
    }

      /// <summary>
      /// Runs only from the public pickup date setter, after the new value is stored. When that
      /// value is null, it deletes the RxPickUp stakeholder, so clearing the date also drops
      /// whoever was recorded as picking up the prescription.
      /// </summary>
      private void DisDetailDisSummaryPickupDateChanged()
    {
        if (DisDetailDisSummaryPickupDate == null)
            DeleteStakeHolder(Infrastructure.DataContract.CDM.Enum.StakeholderType.RxPickUp);
    }

    /// <summary>
    /// Effective state is the stored flag combined with IsDisDetailDisSummaryEnabled, as for the
    /// other fields in this section.
    /// </summary>
    public bool IsDisDetailDisSummaryPickupDateEnabled
    {
        get
        {
            return (_isdisDetailDisSummaryPickupDateEnabled && IsDisDetailDisSummaryEnabled);
        }
        set
        {
            if (_isdisDetailDisSummaryPickupDateEnabled == value)
                return;

            _isdisDetailDisSummaryPickupDateEnabled = value;
            RaiseIsDisDetailDisSummaryPickupDateEnabled();
        }
    }

    private void RaiseIsDisDetailDisSummaryPickupDateEnabled()
    {
        this.RaisePropertyChanged("IsDisDetailDisSummaryPickupDateEnabled");
    }

    /// <summary>
    /// The attribute ties this property to the PickupDate member of RxDisSummary.
    /// </summary>
    [DataContractAssociation(typeof(RxDisSummary), "PickupDate")]
    public DateTime? DisDetailDisSummaryPickupDate
    {
        get
        {
            return _disDetailDisSummaryPickupDate;
        }
        [NotifyWhenDirty]
        set
        {
            // Nullable DateTime equality treats two nulls as equal, so assigning null to an
            // already empty date returns here and never reaches the stakeholder deletion.
            if (value == _disDetailDisSummaryPickupDate)
                return;

            using (PropertyContext propContext = new PropertyContext(this, ContextViewModelEvent.All))
            {
                PropertyContext.Current.Add("DisDetailDisSummaryPickupDate");
                _disDetailDisSummaryPickupDate = value;
                // The side effect is skipped while the prescription data context, the dis detail
                // or the dis summary is being switched. For example, loading a record with no
                // pickup date sets the value to null while one of these flags is true, so no
                // stakeholder is deleted. A user who clears an existing date with no flag set
                // triggers the deletion, while the context is still open.
                if (!_isPrescriptionDataContextChanging && !_isDisDetailChanging && !_isDisDetailDisSummaryChanging)
                {
                    DisDetailDisSummaryPickupDateChanged();
                }
            }
        }
    }

    /// <summary>
    /// Unlike the public setter, this path never calls DisDetailDisSummaryPickupDateChanged.
    /// Assigning null here stores the null without deleting the RxPickUp stakeholder.
    /// </summary>
    protected DateTime? IpDisDetailDisSummaryPickupDate
    {
        set
        {
            if (value == _disDetailDisSummaryPickupDate)
                return;

            PropertyContext context;
            bool isNew = PropertyContext.GetSafeContext(this, out context, ContextViewModelEvent.All);
            context.Add("DisDetailDisSummaryPickupDate");
            _disDetailDisSummaryPickupDate = value;
            if (isNew)
                context.Dispose();

        }
    }

    /// <summary>
    /// Combined with IsDisDetailDisSummaryEnabled, so it is false whenever the section is disabled.
    /// </summary>
    public bool IsDisDetailDisSummaryRxAuthoritativeSourceEnabled
    {
        get
        {
            return (_isdisDetailDisSummaryRxAuthoritativeSourceEnabled && IsDisDetailDisSummaryEnabled);
        }
        set
        {
            if (_isdisDetailDisSummaryRxAuthoritativeSourceEnabled == value)
                return;

            _isdisDetailDisSummaryRxAuthoritativeSourceEnabled = value;
            RaiseIsDisDetailDisSummaryRxAuthoritativeSourceEnabled();
        }
    }

    private void RaiseIsDisDetailDisSummaryRxAuthoritativeSourceEnabled()
    {
        this.RaisePropertyChanged("IsDisDetailDisSummaryRxAuthoritativeSourceEnabled");
    }

    /// <summary>
    /// The attribute ties this property to the RxAuthoritativeSource member of RxDisSummary.
    /// </summary>
    [DataContractAssociation(typeof(RxDisSummary), "RxAuthoritativeSource")]
    public RxAuthoritativeSource DisDetailDisSummaryRxAuthoritativeSource
    {
        get
        {
            return _disDetailDisSummaryRxAuthoritativeSource;
        }
        [NotifyWhenDirty]
        set
        {
            // Uses == rather than ReferenceEquals, so whatever equality RxAuthoritativeSource
            // defines decides whether a change is recorded.
            if (value == _disDetailDisSummaryRxAuthoritativeSource)
                return;

            using (PropertyContext propContext = new PropertyContext(this, ContextViewModelEvent.All))
            {
                PropertyContext.Current.Add("DisDetailDisSummaryRxAuthoritativeSource");
                _disDetailDisSummaryRxAuthoritativeSource = value;
            }
        }
    }

    /// <summary>
    /// Loading-path setter; it only disposes a context that GetSafeContext created for this call.
    /// </summary>
    protected RxAuthoritativeSource IpDisDetailDisSummaryRxAuthoritativeSource
    {
        set
        {
            if (value == _disDetailDisSummaryRxAuthoritativeSource)
                return;

            PropertyContext context;
            bool isNew = PropertyContext.GetSafeContext(this, out context, ContextViewModelEvent.All);
            context.Add("DisDetailDisSummaryRxAuthoritativeSource");
            _disDetailDisSummaryRxAuthoritativeSource = value;
            if (isNew)
                context.Dispose();

        }
    }

    /// <summary>
    /// Combined with IsDisDetailDisSummaryEnabled, like the other enabled flags in this section.
    /// </summary>
    public bool IsDisDetailDisSummaryPreviousRxDisNumberEnabled
    {
        get
        {
            return (_isdisDetailDisSummaryPreviousRxDisNumberEnabled && IsDisDetailDisSummaryEnabled);
        }
        set
        {
            if (_isdisDetailDisSummaryPreviousRxDisNumberEnabled == value)
                return;

            _isdisDetailDisSummaryPreviousRxDisNumberEnabled = value;
            RaiseIsDisDetailDisSummaryPreviousRxDisNumberEnabled();
        }
    }

    private void RaiseIsDisDetailDisSummaryPreviousRxDisNumberEnabled()
    {
        this.RaisePropertyChanged("IsDisDetailDisSummaryPreviousRxDisNumberEnabled");
    }

    public string DisDetailDisSummaryPreviousRxDisNumber
    {
        get
        {
            return _disDetailDisSummaryPreviousRxDisNumber;
        }
        [NotifyWhenDirty]
        set
        {
            // String == is an ordinal, case-sensitive value comparison, so "abc" replacing "ABC"
            // counts as a change, and null and an empty string are treated as different values.
            if (value == _disDetailDisSummaryPreviousRxDisNumber)
                return;

            using (PropertyContext propContext = new PropertyContext(this, ContextViewModelEvent.All))
            {
                PropertyContext.Current.Add("DisDetailDisSummaryPreviousRxDisNumber");
                _disDetailDisSummaryPreviousRxDisNumber = value;
            }
        }
    }

    /// <summary>
    /// Same value comparison as the public setter, with the shared-context handling described for
    /// IpDisDetailDisSummaryTreatmentTypeText.
    /// </summary>
    protected string IpDisDetailDisSummaryPreviousRxDisNumber
    {
        set
        {
            if (value == _disDetailDisSummaryPreviousRxDisNumber)
                return;

            PropertyContext context;
            bool isNew = PropertyContext.GetSafeContext(this, out context, ContextViewModelEvent.All);
            context.Add("DisDetailDisSummaryPreviousRxDisNumber");
            _disDetailDisSummaryPreviousRxDisNumber = value;
            if (isNew)
                context.Dispose();

        }
    }

    /// <summary>
    /// Effective state requires both this field's flag and the section flag.
    /// </summary>
    public bool IsDisDetailDisSummaryDisExcludedEnabled
    {
        get
        {
            return (_isdisDetailDisSummaryDisExcludedEnabled && IsDisDetailDisSummaryEnabled);
        }
        set
        {
            if (_isdisDetailDisSummaryDisExcludedEnabled == value)
                return;

            _isdisDetailDisSummaryDisExcludedEnabled = value;
            RaiseIsDisDetailDisSummaryDisExcludedEnabled();
        }
    }

    private void RaiseIsDisDetailDisSummaryDisExcludedEnabled()
    {
        this.RaisePropertyChanged("IsDisDetailDisSummaryDisExcludedEnabled");
    }

    public bool DisDetailDisSummaryDisExcluded
    {
        get
        {
            return _disDetailDisSummaryDisExcluded;
        }
        [NotifyWhenDirty]
        set
        {
            // A plain bool comparison; only a real flip from false to true or from true to false
            // opens a context.
            if (value == _disDetailDisSummaryDisExcluded)
                return;

            using (PropertyContext propContext = new PropertyContext(this, ContextViewModelEvent.All))
            {
                PropertyContext.Current.Add("DisDetailDisSummaryDisExcluded");
                _disDetailDisSummaryDisExcluded = value;
            }
        }
    }

    /// <summary>
    /// Loading-path setter for the exclusion flag; it adds the name to an existing context when
    /// there is one.
    /// </summary>
    protected bool IpDisDetailDisSummaryDisExcluded
    {
        set
        {
            if (value == _disDetailDisSummaryDisExcluded)
                return;

            PropertyContext context;
            bool isNew = PropertyContext.GetSafeContext(this, out context, ContextViewModelEvent.All);
            context.Add("DisDetailDisSummaryDisExcluded");
            _disDetailDisSummaryDisExcluded = value;
            if (isNew)
                context.Dispose();

        }
    }

    /// <summary>
    /// Combined with IsDisDetailDisSummaryEnabled.
    /// </summary>
    public bool IsDisDetailDisSummaryRxReleaseDetailEnabled
    {
        get
        {
            return (_isdisDetailDisSummaryRxReleaseDetailEnabled && IsDisDetailDisSummaryEnabled);
        }
        set
        {
            if (_isdisDetailDisSummaryRxReleaseDetailEnabled == value)
                return;

            _isdisDetailDisSummaryRxReleaseDetailEnabled = value;
            RaiseIsDisDetailDisSummaryRxReleaseDetailEnabled();
        }
    }

    private void RaiseIsDisDetailDisSummaryRxReleaseDetailEnabled()
    {
        this.RaisePropertyChanged("IsDisDetailDisSummaryRxReleaseDetailEnabled");
    }

    public Guid DisDetailDisSummaryRxReleaseDetail
    {
        get
        {
            return _disDetailDisSummaryRxReleaseDetail;
        }
        [NotifyWhenDirty]
        set
        {
            // Guid equality compares the value, so reassigning the same identifier, including
            // Guid.Empty over Guid.Empty, is a no-op.
            if (value == _disDetailDisSummaryRxReleaseDetail)
                return;

            using (PropertyContext propContext = new PropertyContext(this, ContextViewModelEvent.All))
            {
                PropertyContext.Current.Add("DisDetailDisSummaryRxReleaseDetail");
                _disDetailDisSummaryRxReleaseDetail = value;
            }
        }
    }

    /// <summary>
    /// Loading-path setter for the release detail identifier, following the shared-context pattern.
    /// </summary>
    protected Guid IpDisDetailDisSummaryRxReleaseDetail
    {
        set
        {
            if (value == _disDetailDisSummaryRxReleaseDetail)
                return;

            PropertyContext context;
            bool isNew = PropertyContext.GetSafeContext(this, out context, ContextViewModelEvent.All);
            context.Add("DisDetailDisSummaryRxReleaseDetail");
            _disDetailDisSummaryRxReleaseDetail = value;
            if (isNew)
                context.Dispose();

        }
    }

    /// <summary>
    /// Combined with IsDisDetailDisSummaryEnabled.
    /// </summary>
    public bool IsDisDetailDisSummaryDisOriginalImportDataEnabled
    {
        get
        {
            return (_isdisDetailDisSummaryDisOriginalImportDataEnabled && IsDisDetailDisSummaryEnabled);
        }
        set
        {
            if (_isdisDetailDisSummaryDisOriginalImportDataEnabled == value)
                return;

            _isdisDetailDisSummaryDisOriginalImportDataEnabled = value;
            RaiseIsDisDetailDisSummaryDisOriginalImportDataEnabled();
        }
    }

    private void RaiseIsDisDetailDisSummaryDisOriginalImportDataEnabled()
    {
        this.RaisePropertyChanged("IsDisDetailDisSummaryDisOriginalImportDataEnabled");
    }

    public string DisDetailDisSummaryDisOriginalImportData
    {
        get
        {
            return _disDetailDisSummaryDisOriginalImportData;
        }
        [NotifyWhenDirty]
        set
        {
            // Ordinal string comparison; null and an empty string count as different, so switching
            // between them records a change.
            if (value == _disDetailDisSummaryDisOriginalImportData)
                return;

            using (PropertyContext propContext = new PropertyContext(this, ContextViewModelEvent.All))
            {
                PropertyContext.Current.Add("DisDetailDisSummaryDisOriginalImportData");
                _disDetailDisSummaryDisOriginalImportData = value;
            }
        }
    }

    /// <summary>
    /// Loading-path setter for the import data string; it disposes the context only when isNew is
    /// true.
    /// </summary>
    protected string IpDisDetailDisSummaryDisOriginalImportData
    {
        set
        {
            if (value == _disDetailDisSummaryDisOriginalImportData)
                return;

            PropertyContext context;
            bool isNew = PropertyContext.GetSafeContext(this, out context, ContextViewModelEvent.All);
            context.Add("DisDetailDisSummaryDisOriginalImportData");
            _disDetailDisSummaryDisOriginalImportData = value;
            if (isNew)
                context.Dispose();

        }
    }

    /// <summary>
    /// Combined with IsDisDetailDisSummaryEnabled.
    /// </summary>
    public bool IsDisDetailDisSummaryIsDisEnabled
    {
        get
        {
            return (_isdisDetailDisSummaryIsDisEnabled && IsDisDetailDisSummaryEnabled);
        }
        set
        {
            if (_isdisDetailDisSummaryIsDisEnabled == value)
                return;

            _isdisDetailDisSummaryIsDisEnabled = value;
            RaiseIsDisDetailDisSummaryIsDisEnabled();
        }
    }

    private void RaiseIsDisDetailDisSummaryIsDisEnabled()
    {
        this.RaisePropertyChanged("IsDisDetailDisSummaryIsDisEnabled");
    }

    public bool DisDetailDisSummaryIsDis
    {
        get
        {
            return _disDetailDisSummaryIsDis;
        }
        [NotifyWhenDirty]
        set
        {
            // Only a real flip of the flag reaches the context.
            if (value == _disDetailDisSummaryIsDis)
                return;

            using (PropertyContext propContext = new PropertyContext(this, ContextViewModelEvent.All))
            {
                PropertyContext.Current.Add("DisDetailDisSummaryIsDis");
                _disDetailDisSummaryIsDis = value;
            }
        }
    }

    /// <summary>
    /// Loading-path setter for the flag, following the shared-context pattern.
    /// </summary>
    protected bool IpDisDetailDisSummaryIsDis
    {
        set
        {
            if (value == _disDetailDisSummaryIsDis)
                return;

            PropertyContext context;
            bool isNew = PropertyContext.GetSafeContext(this, out context, ContextViewModelEvent.All);
            context.Add("DisDetailDisSummaryIsDis");
            _disDetailDisSummaryIsDis = value;
            if (isNew)
                context.Dispose();

        }
    }

    /// <summary>
    /// Combined with IsDisDetailDisSummaryEnabled.
    /// </summary>
    public bool IsDisDetailDisSummaryIsDeviceEnabled
    {
        get
        {
            return (_isdisDetailDisSummaryIsDeviceEnabled && IsDisDetailDisSummaryEnabled);
        }
        set
        {
            if (_isdisDetailDisSummaryIsDeviceEnabled == value)
                return;

            _isdisDetailDisSummaryIsDeviceEnabled = value;
            RaiseIsDisDetailDisSummaryIsDeviceEnabled();
        }
    }

    private void RaiseIsDisDetailDisSummaryIsDeviceEnabled()
    {
        this.RaisePropertyChanged("IsDisDetailDisSummaryIsDeviceEnabled");
    }

    public bool DisDetailDisSummaryIsDevice
    {
        get
        {
            return _disDetailDisSummaryIsDevice;
        }
        [NotifyWhenDirty]
        set
        {
            // Only a real flip of the flag reaches the context.
            if (value == _disDetailDisSummaryIsDevice)
                return;

            using (PropertyContext propContext = new PropertyContext(this, ContextViewModelEvent.All))
            {
                PropertyContext.Current.Add("DisDetailDisSummaryIsDevice");
                _disDetailDisSummaryIsDevice = value;
            }
        }
    }

    /// <summary>
    /// Loading-path setter for the device flag, following the shared-context pattern.
    /// </summary>
    protected bool IpDisDetailDisSummaryIsDevice
    {
        set
        {
            if (value == _disDetailDisSummaryIsDevice)
                return;

            PropertyContext context;
            bool isNew = PropertyContext.GetSafeContext(this, out context, ContextViewModelEvent.All);
            context.Add("DisDetailDisSummaryIsDevice");
            _disDetailDisSummaryIsDevice = value;
            if (isNew)
                context.Dispose();

        }
    }

    /// <summary>
    /// Combined with IsDisDetailDisSummaryEnabled.
    /// </summary>
    public bool IsDisDetailDisSummaryDisNoteEnabled
    {
        get
        {
            return (_isdisDetailDisSummaryDisNoteEnabled && IsDisDetailDisSummaryEnabled);
        }
        set
        {
            if (_isdisDetailDisSummaryDisNoteEnabled == value)
                return;

            _isdisDetailDisSummaryDisNoteEnabled = value;
            RaiseIsDisDetailDisSummaryDisNoteEnabled();
        }
    }

    private void RaiseIsDisDetailDisSummaryDisNoteEnabled()
    {
        this.RaisePropertyChanged("IsDisDetailDisSummaryDisNoteEnabled");
    }

    public NoteDataContract DisDetailDisSummaryDisNote
    {
        get
        {
            return _disDetailDisSummaryDisNote;
        }
        [NotifyWhenDirty]
        set
        {
            // The note contract is compared by reference, so assigning a different
            // NoteDataContract instance records a change even when its contents match.
            if (ReferenceEquals(value, _disDetailDisSummaryDisNote))
                return;

            using (PropertyContext propContext = new PropertyContext(this, ContextViewModelEvent.All))
            {
                PropertyContext.Current.Add("DisDetailDisSummaryDisNote");
                _disDetailDisSummaryDisNote = value;
            }
        }
    }

    /// <summary>
    /// Loading-path setter for the note; the same reference comparison applies.
    /// </summary>
    protected NoteDataContract IpDisDetailDisSummaryDisNote
    {
        set
        {
            if (ReferenceEquals(value, _disDetailDisSummaryDisNote))
                return;

            PropertyContext context;
            bool isNew = PropertyContext.GetSafeContext(this, out context, ContextViewModelEvent.All);
            context.Add("DisDetailDisSummaryDisNote");
            _disDetailDisSummaryDisNote = value;
            if (isNew)
                context.Dispose();

        }
    }

    /// <summary>
    /// Combined with IsDisDetailDisSummaryEnabled.
    /// </summary>
    public bool IsDisDetailDisSummaryDisDerivedFromEnabled
    {
        get
        {
            return (_isdisDetailDisSummaryDisDerivedFromEnabled && IsDisDetailDisSummaryEnabled);
        }
        set
        {
            if (_isdisDetailDisSummaryDisDerivedFromEnabled == value)
                return;

            _isdisDetailDisSummaryDisDerivedFromEnabled = value;
            RaiseIsDisDetailDisSummaryDisDerivedFromEnabled();
        }
    }

    private void RaiseIsDisDetailDisSummaryDisDerivedFromEnabled()
    {
        this.RaisePropertyChanged("IsDisDetailDisSummaryDisDerivedFromEnabled");
    }

    public bool DisDetailDisSummaryDisDerivedFrom
    {
        get
        {
            return _disDetailDisSummaryDisDerivedFrom;
        }
        [NotifyWhenDirty]
        set
        {
            // Only a real flip of the flag reaches the context.
            if (value == _disDetailDisSummaryDisDerivedFrom)
                return;

            using (PropertyContext propContext = new PropertyContext(this, ContextViewModelEvent.All))
            {
                PropertyContext.Current.Add("DisDetailDisSummaryDisDerivedFrom");
                _disDetailDisSummaryDisDerivedFrom = value;
            }
        }
    }

    /// <summary>
    /// Loading-path setter for the flag, following the shared-context pattern.
    /// </summary>
    protected bool IpDisDetailDisSummaryDisDerivedFrom
    {
        set
        {
            if (value == _disDetailDisSummaryDisDerivedFrom)
                return;

            PropertyContext context;
            bool isNew = PropertyContext.GetSafeContext(this, out context, ContextViewModelEvent.All);
            context.Add("DisDetailDisSummaryDisDerivedFrom");
            _disDetailDisSummaryDisDerivedFrom = value;
            if (isNew)
                context.Dispose();

        }
    }

    /// <summary>
    /// Combined with IsDisDetailDisSummaryEnabled.
    /// </summary>
    public bool IsDisDetailDisSummaryDisRegistrySourceEnabled
    {
        get
        {
            return (_isdisDetailDisSummaryDisRegistrySourceEnabled && IsDisDetailDisSummaryEnabled);
        }
        set
        {
            if (_isdisDetailDisSummaryDisRegistrySourceEnabled == value)
                return;

            _isdisDetailDisSummaryDisRegistrySourceEnabled = value;
            RaiseIsDisDetailDisSummaryDisRegistrySourceEnabled();
        }
    }

    private void RaiseIsDisDetailDisSummaryDisRegistrySourceEnabled()
    {
        this.RaisePropertyChanged("IsDisDetailDisSummaryDisRegistrySourceEnabled");
    }

    public string DisDetailDisSummaryDisRegistrySource
    {
        get
        {
            return _disDetailDisSummaryDisRegistrySource;
        }
        [NotifyWhenDirty]
        set
        {
            // Ordinal, case-sensitive string comparison decides whether a change is recorded.
            if (value == _disDetailDisSummaryDisRegistrySource)
                return;

            using (PropertyContext propContext = new PropertyContext(this, ContextViewModelEvent.All))
            {
                PropertyContext.Current.Add("DisDetailDisSummaryDisRegistrySource");
                _disDetailDisSummaryDisRegistrySource = value;
            }
        }
    }

    /// <summary>
    /// Loading-path setter for the registry source; it disposes only a context it created.
    /// </summary>
    protected string IpDisDetailDisSummaryDisRegistrySource
    {
        set
        {
            if (value == _disDetailDisSummaryDisRegistrySource)
                return;

            PropertyContext context;
            bool isNew = PropertyContext.GetSafeContext(this, out context, ContextViewModelEvent.All);
            context.Add("DisDetailDisSummaryDisRegistrySource");
            _disDetailDisSummaryDisRegistrySource = value;
            if (isNew)
                context.Dispose();

        }
    }

    #endregion
}
