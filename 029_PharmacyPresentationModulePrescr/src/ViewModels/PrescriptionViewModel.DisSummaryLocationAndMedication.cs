/*
 * Holds part of the prescription view model's DIS summary detail: prescriber location values, the
 * exception drug code and its description, container type, container quantity and unit, the
 * medication description, dosage instructions, and the enable flags that gate them. Each value has
 * two setters that write the same backing field. The public setter, marked NotifyWhenDirty, opens
 * its own PropertyContext and records the property name. The protected write-only Ip setter reuses
 * a context already open or creates one, and disposes it only if it created it. Each enable flag
 * is combined with IsDisDetailDisSummaryEnabled when read, and raises PropertyChanged for its own
 * name only when its own field changes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Enum;
using Infrastructure.Workflow.Client;
using Infrastructure.WPF;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Properties;
using Microsoft.Practices.Prism.Regions;
using Unity;
using Pharmacy.DataContract;
using Pharmacy.Common;
using Pharmacy.Common.Helper;
using Pharmacy.DataContract.DIS;
using Pharmacy.Presentation.Composite;
using Pharmacy.Presentation.Container.Interface.Note;
using Pharmacy.Presentation.Container.Interface.Patient;
using Pharmacy.Presentation.Container.Interface.Prescription;
using Pharmacy.Presentation.Context;
using Pharmacy.Presentation.Workflow;
using System.Windows;
using Telerik.Windows.Controls;
using EO.WebBrowser;
using Infrastructure.Client;
using Pharmacy.Presentation.Container;
using Infrastructure.DataContract.Security;

namespace Pharmacy.Presentation.Module.Prescription.ViewModels
{
    public partial class PrescriptionViewModel : CompositeViewModel, IPrescriptionViewModel, IDashboardEventProvider
    {
		/// <summary>
		/// The prescriber location province, as a string. The getter returns the backing field as
		/// stored. The setter is the public, UI-facing path.
		/// </summary>
		public string DisDetailDisSummaryDisPrescriberLocationProvince
        {
            get => _disDetailDisSummaryDisPrescriberLocationProvince;
			[NotifyWhenDirty]
			set
            {
                // String equality compares contents, so assigning an equal string opens no context
                // and records nothing. Null equals null, so clearing an already empty value is
                // also a no-op.
                if (value == _disDetailDisSummaryDisPrescriberLocationProvince) return;
                
				// A fresh context is opened for this single assignment and is disposed when the
				// using block ends, after the field has been written.
				using (new PropertyContext(this, ContextViewModelEvent.All))
				{		
                    // The name recorded is that of the public property, not the Ip setter, so
                    // anything reading the context sees
                    // DisDetailDisSummaryDisPrescriberLocationProvince. The name is added before
                    // the field changes.
                    PropertyContext.Current.Add(nameof(DisDetailDisSummaryDisPrescriberLocationProvince)); 
                    _disDetailDisSummaryDisPrescriberLocationProvince = value; 
                }
            }
        }
		
        /// <summary>
        /// Protected write-only entry to the same province field, without the NotifyWhenDirty
        /// attribute. Code in the class can use it to set the value either inside a context it
        /// already has open or on its own.
        /// </summary>
        protected string IpDisDetailDisSummaryDisPrescriberLocationProvince
        {
            set
            {
                if (value == _disDetailDisSummaryDisPrescriberLocationProvince) return;
                PropertyContext context;
                // GetSafeContext hands back a usable context through the out parameter in both
                // cases. It returns true only when it created that context for this call.
                var createdContext = PropertyContext.GetSafeContext(this, out context, ContextViewModelEvent.All);
                // The public property's name is recorded here too, so both setters report a change
                // under the same name.
                context.Add(nameof(DisDetailDisSummaryDisPrescriberLocationProvince));
                _disDetailDisSummaryDisPrescriberLocationProvince = value;
                // Only a context created by this call is disposed here. An enclosing context stays
                // open for its owner, so several Ip assignments can be grouped under one context.
                if (createdContext)
                {
                    context.Dispose();
                }
            }
        }
		
		/// <summary>
		/// Enable flag for the prescriber location country input. It combines a per-field flag with
		/// the summary-wide flag.
		/// </summary>
		public bool IsDisDetailDisSummaryDisPrescriberLocationCountryEnabled
		{
			// Both must be true to read true. For example, with the field set to true and
			// IsDisDetailDisSummaryEnabled false, the getter returns false. The stored field keeps
			// its true value, so it shows again once the summary is enabled.
			get => _isdisDetailDisSummaryDisPrescriberLocationCountryEnabled && IsDisDetailDisSummaryEnabled;
			set
			{
				// The comparison is against the stored field, not the combined getter. Setting
				// true while the summary is disabled still stores true and raises a change, even
				// though the getter keeps returning false.
				if (_isdisDetailDisSummaryDisPrescriberLocationCountryEnabled == value) return;
				_isdisDetailDisSummaryDisPrescriberLocationCountryEnabled = value;
				// The event is raised only after the field is updated, so a handler that reads the
				// property sees the new combined value.
				RaiseIsDisDetailDisSummaryDisPrescriberLocationCountryEnabled();
			}
		}
		/// <summary>
		/// Raises PropertyChanged for the combined getter's name. Nothing in this setter raises the
		/// event when IsDisDetailDisSummaryEnabled itself changes.
		/// </summary>
		private void RaiseIsDisDetailDisSummaryDisPrescriberLocationCountryEnabled()
		{
			RaisePropertyChanged(nameof(IsDisDetailDisSummaryDisPrescriberLocationCountryEnabled));
		}
		
		
		/// <summary>
		/// Prescriber location country string. It follows the same public-setter pattern as the
		/// province, with its own backing field and recorded name.
		/// </summary>
		public string DisDetailDisSummaryDisPrescriberLocationCountry
        {
            get => _disDetailDisSummaryDisPrescriberLocationCountry;
			[NotifyWhenDirty]
			set
            {
                // An equal string returns before any context is created.
                if (value == _disDetailDisSummaryDisPrescriberLocationCountry) return;
                
				using (new PropertyContext(this, ContextViewModelEvent.All))
				{		
                    PropertyContext.Current.Add(nameof(DisDetailDisSummaryDisPrescriberLocationCountry)); 
                    _disDetailDisSummaryDisPrescriberLocationCountry = value; 
                }
            }
        }
		
        /// <summary>
        /// Context-aware setter for the country. It joins an open context or creates a temporary
        /// one.
        /// </summary>
        protected string IpDisDetailDisSummaryDisPrescriberLocationCountry
        {
            set
            {
                if (value == _disDetailDisSummaryDisPrescriberLocationCountry) return;
                PropertyContext context;
                // When this returns false, the context is one opened by a caller further up the
                // stack.
                var createdContext = PropertyContext.GetSafeContext(this, out context, ContextViewModelEvent.All);
                context.Add(nameof(DisDetailDisSummaryDisPrescriberLocationCountry));
                _disDetailDisSummaryDisPrescriberLocationCountry = value;
                if (createdContext)
                {
                    context.Dispose();
                }
            }
        }
		
		/// <summary>
		/// Enable flag for the postal code input. It reads true only when its field and
		/// IsDisDetailDisSummaryEnabled are both true.
		/// </summary>
		public bool IsDisDetailDisSummaryDisPrescriberLocationPostalCodeEnabled
		{
			get => _isdisDetailDisSummaryDisPrescriberLocationPostalCodeEnabled && IsDisDetailDisSummaryEnabled;
			set
			{
				if (_isdisDetailDisSummaryDisPrescriberLocationPostalCodeEnabled == value) return;
				_isdisDetailDisSummaryDisPrescriberLocationPostalCodeEnabled = value;
				RaiseIsDisDetailDisSummaryDisPrescriberLocationPostalCodeEnabled();
			}
		}
		private void RaiseIsDisDetailDisSummaryDisPrescriberLocationPostalCodeEnabled()
		{
			RaisePropertyChanged(nameof(IsDisDetailDisSummaryDisPrescriberLocationPostalCodeEnabled));
		}
		
		
		/// <summary>
		/// Prescriber location postal code, kept as an unformatted string. Neither setter checks
		/// its format.
		/// </summary>
		public string DisDetailDisSummaryDisPrescriberLocationPostalCode
        {
            get => _disDetailDisSummaryDisPrescriberLocationPostalCode;
			[NotifyWhenDirty]
			set
            {
                // String equality makes repeated identical assignments harmless: nothing is
                // recorded in any context.
                if (value == _disDetailDisSummaryDisPrescriberLocationPostalCode) return;
                
				using (new PropertyContext(this, ContextViewModelEvent.All))
				{		
                    PropertyContext.Current.Add(nameof(DisDetailDisSummaryDisPrescriberLocationPostalCode)); 
                    _disDetailDisSummaryDisPrescriberLocationPostalCode = value; 
                }
            }
        }
		
        /// <summary>
        /// Ip setter for the postal code. The name added is the public property's, so both paths
        /// look the same to the context.
        /// </summary>
        protected string IpDisDetailDisSummaryDisPrescriberLocationPostalCode
        {
            set
            {
                if (value == _disDetailDisSummaryDisPrescriberLocationPostalCode) return;
                PropertyContext context;
                var createdContext = PropertyContext.GetSafeContext(this, out context, ContextViewModelEvent.All);
                context.Add(nameof(DisDetailDisSummaryDisPrescriberLocationPostalCode));
                _disDetailDisSummaryDisPrescriberLocationPostalCode = value;
                // Disposal is skipped when an outer context exists, so that outer context can keep
                // collecting names.
                if (createdContext)
                {
                    context.Dispose();
                }
            }
        }
		
		/// <summary>
		/// Enable flag for the phone number input. It is gated by IsDisDetailDisSummaryEnabled in
		/// the getter.
		/// </summary>
		public bool IsDisDetailDisSummaryDisPrescriberLocationPhoneNumberEnabled
		{
			get => _isdisDetailDisSummaryDisPrescriberLocationPhoneNumberEnabled && IsDisDetailDisSummaryEnabled;
			set
			{
				if (_isdisDetailDisSummaryDisPrescriberLocationPhoneNumberEnabled == value) return;
				_isdisDetailDisSummaryDisPrescriberLocationPhoneNumberEnabled = value;
				RaiseIsDisDetailDisSummaryDisPrescriberLocationPhoneNumberEnabled();
			}
		}
		private void RaiseIsDisDetailDisSummaryDisPrescriberLocationPhoneNumberEnabled()
		{
			RaisePropertyChanged(nameof(IsDisDetailDisSummaryDisPrescriberLocationPhoneNumberEnabled));
		}
		
		
		/// <summary>
		/// Prescriber location phone number string. It is stored exactly as assigned, with no
		/// normalisation in either setter.
		/// </summary>
		public string DisDetailDisSummaryDisPrescriberLocationPhoneNumber
        {
            get => _disDetailDisSummaryDisPrescriberLocationPhoneNumber;
			[NotifyWhenDirty]
			set
            {
                if (value == _disDetailDisSummaryDisPrescriberLocationPhoneNumber) return;
                
				using (new PropertyContext(this, ContextViewModelEvent.All))
				{		
                    PropertyContext.Current.Add(nameof(DisDetailDisSummaryDisPrescriberLocationPhoneNumber)); 
                    _disDetailDisSummaryDisPrescriberLocationPhoneNumber = value; 
                }
            }
        }
		
        /// <summary>
        /// Write-only counterpart for the phone number, sharing its backing field with the public
        /// property.
        /// </summary>
        protected string IpDisDetailDisSummaryDisPrescriberLocationPhoneNumber
        {
            set
            {
                if (value == _disDetailDisSummaryDisPrescriberLocationPhoneNumber) return;
                PropertyContext context;
                var createdContext = PropertyContext.GetSafeContext(this, out context, ContextViewModelEvent.All);
                context.Add(nameof(DisDetailDisSummaryDisPrescriberLocationPhoneNumber));
                _disDetailDisSummaryDisPrescriberLocationPhoneNumber = value;
                if (createdContext)
                {
                    context.Dispose();
                }
            }
        }
		
		/// <summary>
		/// Enable flag for the exception drug code input. The getter combines it with the
		/// summary-wide flag.
		/// </summary>
		public bool IsDisDetailDisSummaryDisExceptionDrugCodeEnabled
		{
			get => _isdisDetailDisSummaryDisExceptionDrugCodeEnabled && IsDisDetailDisSummaryEnabled;
			set
			{
				if (_isdisDetailDisSummaryDisExceptionDrugCodeEnabled == value) return;
				_isdisDetailDisSummaryDisExceptionDrugCodeEnabled = value;
				RaiseIsDisDetailDisSummaryDisExceptionDrugCodeEnabled();
			}
		}
		private void RaiseIsDisDetailDisSummaryDisExceptionDrugCodeEnabled()
		{
			RaisePropertyChanged(nameof(IsDisDetailDisSummaryDisExceptionDrugCodeEnabled));
		}
		
		
		/// <summary>
		/// Exception drug code, as a string. Its description is held separately in the next
		/// property, as a StringDataContract.
		/// </summary>
		public string DisDetailDisSummaryDisExceptionDrugCode
        {
            get => _disDetailDisSummaryDisExceptionDrugCode;
			[NotifyWhenDirty]
			set
            {
                if (value == _disDetailDisSummaryDisExceptionDrugCode) return;
                
				using (new PropertyContext(this, ContextViewModelEvent.All))
				{		
                    PropertyContext.Current.Add(nameof(DisDetailDisSummaryDisExceptionDrugCode)); 
                    _disDetailDisSummaryDisExceptionDrugCode = value; 
                }
            }
        }
		
        /// <summary>
        /// Ip setter for the exception drug code. Nothing links it to the description field, so
        /// each must be assigned on its own.
        /// </summary>
        protected string IpDisDetailDisSummaryDisExceptionDrugCode
        {
            set
            {
                if (value == _disDetailDisSummaryDisExceptionDrugCode) return;
                PropertyContext context;
                var createdContext = PropertyContext.GetSafeContext(this, out context, ContextViewModelEvent.All);
                context.Add(nameof(DisDetailDisSummaryDisExceptionDrugCode));
                _disDetailDisSummaryDisExceptionDrugCode = value;
                if (createdContext)
                {
                    context.Dispose();
                }
            }
        }
		
		/// <summary>
		/// Enable flag for the exception drug code description.
		/// </summary>
		public bool IsDisDetailDisSummaryDisExceptionDrugCodeDescriptionEnabled
		{
			get => _isdisDetailDisSummaryDisExceptionDrugCodeDescriptionEnabled && IsDisDetailDisSummaryEnabled;
			set
			{
				if (_isdisDetailDisSummaryDisExceptionDrugCodeDescriptionEnabled == value) return;
				_isdisDetailDisSummaryDisExceptionDrugCodeDescriptionEnabled = value;
				RaiseIsDisDetailDisSummaryDisExceptionDrugCodeDescriptionEnabled();
			}
		}
		private void RaiseIsDisDetailDisSummaryDisExceptionDrugCodeDescriptionEnabled()
		{
			RaisePropertyChanged(nameof(IsDisDetailDisSummaryDisExceptionDrugCodeDescriptionEnabled));
		}
		
		
		/// <summary>
		/// Description of the exception drug code. It is a StringDataContract rather than a plain
		/// string.
		/// </summary>
		public Infrastructure.DataContract.Common.StringDataContract DisDetailDisSummaryDisExceptionDrugCodeDescription
        {
            get => _disDetailDisSummaryDisExceptionDrugCodeDescription;
			[NotifyWhenDirty]
			set
            {
                // For this class type, == uses whatever equality the type defines. If it defines
                // none, this is a reference check, and a new instance with the same text still
                // counts as a change.
                if (value == _disDetailDisSummaryDisExceptionDrugCodeDescription) return;
                
				using (new PropertyContext(this, ContextViewModelEvent.All))
				{		
                    PropertyContext.Current.Add(nameof(DisDetailDisSummaryDisExceptionDrugCodeDescription)); 
                    _disDetailDisSummaryDisExceptionDrugCodeDescription = value; 
                }
            }
        }
		
        /// <summary>
        /// Ip setter for the description. It uses the same == comparison as the public setter
        /// before touching any context.
        /// </summary>
        protected Infrastructure.DataContract.Common.StringDataContract IpDisDetailDisSummaryDisExceptionDrugCodeDescription
        {
            set
            {
                if (value == _disDetailDisSummaryDisExceptionDrugCodeDescription) return;
                PropertyContext context;
                var createdContext = PropertyContext.GetSafeContext(this, out context, ContextViewModelEvent.All);
                context.Add(nameof(DisDetailDisSummaryDisExceptionDrugCodeDescription));
                _disDetailDisSummaryDisExceptionDrugCodeDescription = value;
                if (createdContext)
                {
                    context.Dispose();
                }
            }
        }
		
		/// <summary>
		/// Enable flag for the container type identifier.
		/// </summary>
		public bool IsDisDetailDisSummaryDisContainerTypeUniqueIdEnabled
		{
			get => _isdisDetailDisSummaryDisContainerTypeUniqueIdEnabled && IsDisDetailDisSummaryEnabled;
			set
			{
				if (_isdisDetailDisSummaryDisContainerTypeUniqueIdEnabled == value) return;
				_isdisDetailDisSummaryDisContainerTypeUniqueIdEnabled = value;
				RaiseIsDisDetailDisSummaryDisContainerTypeUniqueIdEnabled();
			}
		}
		private void RaiseIsDisDetailDisSummaryDisContainerTypeUniqueIdEnabled()
		{
			RaisePropertyChanged(nameof(IsDisDetailDisSummaryDisContainerTypeUniqueIdEnabled));
		}
		
		
		/// <summary>
		/// Container type identifier as a nullable Guid. Null is a valid stored value that is
		/// distinct from any Guid.
		/// </summary>
		public System.Nullable<System.Guid> DisDetailDisSummaryDisContainerTypeUniqueId
        {
            get => _disDetailDisSummaryDisContainerTypeUniqueId;
			[NotifyWhenDirty]
			set
            {
                // Lifted Guid equality applies here. Null to null returns early, and null to a
                // Guid, or the reverse, is a change that gets recorded.
                if (value == _disDetailDisSummaryDisContainerTypeUniqueId) return;
                
				using (new PropertyContext(this, ContextViewModelEvent.All))
				{		
                    PropertyContext.Current.Add(nameof(DisDetailDisSummaryDisContainerTypeUniqueId)); 
                    _disDetailDisSummaryDisContainerTypeUniqueId = value; 
                }
            }
        }
		
        /// <summary>
        /// Ip setter for the container type id. A Guid equal to the stored one returns before any
        /// context is obtained.
        /// </summary>
        protected System.Nullable<System.Guid> IpDisDetailDisSummaryDisContainerTypeUniqueId
        {
            set
            {
                if (value == _disDetailDisSummaryDisContainerTypeUniqueId) return;
                PropertyContext context;
                var createdContext = PropertyContext.GetSafeContext(this, out context, ContextViewModelEvent.All);
                context.Add(nameof(DisDetailDisSummaryDisContainerTypeUniqueId));
                _disDetailDisSummaryDisContainerTypeUniqueId = value;
                if (createdContext)
                {
                    context.Dispose();
                }
            }
        }
		
		/// <summary>
		/// Enable flag for the container type description.
		/// </summary>
		public bool IsDisDetailDisSummaryDisContainerTypeDescriptionEnabled
		{
			get => _isdisDetailDisSummaryDisContainerTypeDescriptionEnabled && IsDisDetailDisSummaryEnabled;
			set
			{
				if (_isdisDetailDisSummaryDisContainerTypeDescriptionEnabled == value) return;
				_isdisDetailDisSummaryDisContainerTypeDescriptionEnabled = value;
				RaiseIsDisDetailDisSummaryDisContainerTypeDescriptionEnabled();
			}
		}
		private void RaiseIsDisDetailDisSummaryDisContainerTypeDescriptionEnabled()
		{
			RaisePropertyChanged(nameof(IsDisDetailDisSummaryDisContainerTypeDescriptionEnabled));
		}
		
		
		/// <summary>
		/// Container type description, a StringDataContract. It is set independently of the
		/// container type id above.
		/// </summary>
		public Infrastructure.DataContract.Common.StringDataContract DisDetailDisSummaryDisContainerTypeDescription
        {
            get => _disDetailDisSummaryDisContainerTypeDescription;
			[NotifyWhenDirty]
			set
            {
                if (value == _disDetailDisSummaryDisContainerTypeDescription) return;
                
				using (new PropertyContext(this, ContextViewModelEvent.All))
				{		
                    PropertyContext.Current.Add(nameof(DisDetailDisSummaryDisContainerTypeDescription)); 
                    _disDetailDisSummaryDisContainerTypeDescription = value; 
                }
            }
        }
		
        /// <summary>
        /// Ip setter for the container type description. A context it did not create is left open.
        /// </summary>
        protected Infrastructure.DataContract.Common.StringDataContract IpDisDetailDisSummaryDisContainerTypeDescription
        {
            set
            {
                if (value == _disDetailDisSummaryDisContainerTypeDescription) return;
                PropertyContext context;
                var createdContext = PropertyContext.GetSafeContext(this, out context, ContextViewModelEvent.All);
                context.Add(nameof(DisDetailDisSummaryDisContainerTypeDescription));
                _disDetailDisSummaryDisContainerTypeDescription = value;
                if (createdContext)
                {
                    context.Dispose();
                }
            }
        }
		
		/// <summary>
		/// Enable flag for the container quantity input.
		/// </summary>
		public bool IsDisDetailDisSummaryDisContainerQtyEnabled
		{
			get => _isdisDetailDisSummaryDisContainerQtyEnabled && IsDisDetailDisSummaryEnabled;
			set
			{
				if (_isdisDetailDisSummaryDisContainerQtyEnabled == value) return;
				_isdisDetailDisSummaryDisContainerQtyEnabled = value;
				RaiseIsDisDetailDisSummaryDisContainerQtyEnabled();
			}
		}
		private void RaiseIsDisDetailDisSummaryDisContainerQtyEnabled()
		{
			RaisePropertyChanged(nameof(IsDisDetailDisSummaryDisContainerQtyEnabled));
		}
		
		
		/// <summary>
		/// Container quantity as a nullable decimal, where null means no quantity is set.
		/// </summary>
		public System.Nullable<decimal> DisDetailDisSummaryDisContainerQty
        {
            get => _disDetailDisSummaryDisContainerQty;
			[NotifyWhenDirty]
			set
            {
                // Decimal equality ignores trailing zeros. If 1.0 is stored and 1.00 is assigned,
                // the values compare equal and the setter returns, so the stored 1.0 keeps its
                // scale.
                if (value == _disDetailDisSummaryDisContainerQty) return;
                
				using (new PropertyContext(this, ContextViewModelEvent.All))
				{		
                    PropertyContext.Current.Add(nameof(DisDetailDisSummaryDisContainerQty)); 
                    _disDetailDisSummaryDisContainerQty = value; 
                }
            }
        }
		
        /// <summary>
        /// Ip setter for the quantity. It applies the same lifted decimal comparison, so null to
        /// null is a no-op.
        /// </summary>
        protected System.Nullable<decimal> IpDisDetailDisSummaryDisContainerQty
        {
            set
            {
                if (value == _disDetailDisSummaryDisContainerQty) return;
                PropertyContext context;
                var createdContext = PropertyContext.GetSafeContext(this, out context, ContextViewModelEvent.All);
                context.Add(nameof(DisDetailDisSummaryDisContainerQty));
                _disDetailDisSummaryDisContainerQty = value;
                if (createdContext)
                {
                    context.Dispose();
                }
            }
        }
		
		/// <summary>
		/// Enable flag for the unit that goes with the container quantity.
		/// </summary>
		public bool IsDisDetailDisSummaryDisContainerQtyUnitEnabled
		{
			get => _isdisDetailDisSummaryDisContainerQtyUnitEnabled && IsDisDetailDisSummaryEnabled;
			set
			{
				if (_isdisDetailDisSummaryDisContainerQtyUnitEnabled == value) return;
				_isdisDetailDisSummaryDisContainerQtyUnitEnabled = value;
				RaiseIsDisDetailDisSummaryDisContainerQtyUnitEnabled();
			}
		}
		private void RaiseIsDisDetailDisSummaryDisContainerQtyUnitEnabled()
		{
			RaisePropertyChanged(nameof(IsDisDetailDisSummaryDisContainerQtyUnitEnabled));
		}
		
		
		/// <summary>
		/// Unit for the container quantity, as an ObservationUnit enum value. It is kept apart from
		/// the numeric quantity, so changing one never changes the other.
		/// </summary>
		public Infrastructure.DataContract.Enum.ObservationUnit DisDetailDisSummaryDisContainerQtyUnit
        {
            get => _disDetailDisSummaryDisContainerQtyUnit;
			[NotifyWhenDirty]
			set
            {
                // Enum equality compares underlying values, so assigning the current unit does
                // nothing.
                if (value == _disDetailDisSummaryDisContainerQtyUnit) return;
                
				using (new PropertyContext(this, ContextViewModelEvent.All))
				{		
                    PropertyContext.Current.Add(nameof(DisDetailDisSummaryDisContainerQtyUnit)); 
                    _disDetailDisSummaryDisContainerQtyUnit = value; 
                }
            }
        }
		
        /// <summary>
        /// Ip setter for the quantity unit. It records the public property name in the context it
        /// uses.
        /// </summary>
        protected Infrastructure.DataContract.Enum.ObservationUnit IpDisDetailDisSummaryDisContainerQtyUnit
        {
            set
            {
                if (value == _disDetailDisSummaryDisContainerQtyUnit) return;
                PropertyContext context;
                var createdContext = PropertyContext.GetSafeContext(this, out context, ContextViewModelEvent.All);
                context.Add(nameof(DisDetailDisSummaryDisContainerQtyUnit));
                _disDetailDisSummaryDisContainerQtyUnit = value;
                if (createdContext)
                {
                    context.Dispose();
                }
            }
        }
		
		/// <summary>
		/// Enable flag for the medication description input.
		/// </summary>
		public bool IsDisDetailDisSummaryMedicationDescriptionEnabled
		{
			get => _isdisDetailDisSummaryMedicationDescriptionEnabled && IsDisDetailDisSummaryEnabled;
			set
			{
				if (_isdisDetailDisSummaryMedicationDescriptionEnabled == value) return;
				_isdisDetailDisSummaryMedicationDescriptionEnabled = value;
				RaiseIsDisDetailDisSummaryMedicationDescriptionEnabled();
			}
		}
		private void RaiseIsDisDetailDisSummaryMedicationDescriptionEnabled()
		{
			RaisePropertyChanged(nameof(IsDisDetailDisSummaryMedicationDescriptionEnabled));
		}
		
		
		/// <summary>
		/// Free-text medication description string, with the same two-setter pattern as the other
		/// values.
		/// </summary>
		public string DisDetailDisSummaryMedicationDescription
        {
            get => _disDetailDisSummaryMedicationDescription;
			[NotifyWhenDirty]
			set
            {
                if (value == _disDetailDisSummaryMedicationDescription) return;
                
				using (new PropertyContext(this, ContextViewModelEvent.All))
				{		
                    PropertyContext.Current.Add(nameof(DisDetailDisSummaryMedicationDescription)); 
                    _disDetailDisSummaryMedicationDescription = value; 
                }
            }
        }
		
        /// <summary>
        /// Ip setter for the medication description.
        /// </summary>
        protected string IpDisDetailDisSummaryMedicationDescription
        {
            set
            {
                if (value == _disDetailDisSummaryMedicationDescription) return;
                PropertyContext context;
                var createdContext = PropertyContext.GetSafeContext(this, out context, ContextViewModelEvent.All);
                context.Add(nameof(DisDetailDisSummaryMedicationDescription));
                _disDetailDisSummaryMedicationDescription = value;
                if (createdContext)
                {
                    context.Dispose();
                }
            }
        }
		
		/// <summary>
		/// Enable flag for the dosage instructions list.
		/// </summary>
		public bool IsDisDetailDisSummaryDisDosageInstructionsEnabled
		{
			get => _isdisDetailDisSummaryDisDosageInstructionsEnabled && IsDisDetailDisSummaryEnabled;
			set
			{
				if (_isdisDetailDisSummaryDisDosageInstructionsEnabled == value) return;
				_isdisDetailDisSummaryDisDosageInstructionsEnabled = value;
				RaiseIsDisDetailDisSummaryDisDosageInstructionsEnabled();
			}
		}
		private void RaiseIsDisDetailDisSummaryDisDosageInstructionsEnabled()
		{
			RaisePropertyChanged(nameof(IsDisDetailDisSummaryDisDosageInstructionsEnabled));
		}
		
		
		/// <summary>
		/// Dosage instructions are held as a List of DosageInstruction. The getter returns the
		/// stored list itself, so callers can change its contents without going through either
		/// setter.
		/// </summary>
		public System.Collections.Generic.List<Pharmacy.DataContract.DIS.DosageInstruction> DisDetailDisSummaryDisDosageInstructions
        {
            get => _disDetailDisSummaryDisDosageInstructions;
			[NotifyWhenDirty]
			set
            {
                // List does not override ==, so this is a reference comparison. Assigning the same
                // list instance after editing its items returns early and records nothing. Only
                // assigning a different list, even one with the same items, counts as a change.
                if (value == _disDetailDisSummaryDisDosageInstructions) return;
                
				using (new PropertyContext(this, ContextViewModelEvent.All))
				{		
                    PropertyContext.Current.Add(nameof(DisDetailDisSummaryDisDosageInstructions)); 
                    _disDetailDisSummaryDisDosageInstructions = value; 
                }
            }
        }
		
        /// <summary>
        /// Ip setter for the dosage instructions list. It stores the reference it is given as is.
        /// </summary>
        protected System.Collections.Generic.List<Pharmacy.DataContract.DIS.DosageInstruction> IpDisDetailDisSummaryDisDosageInstructions
        {
            set
            {
                // The same reference check applies, so the list must be replaced, not just
                // mutated, for the name to be added to the context.
                if (value == _disDetailDisSummaryDisDosageInstructions) return;
                PropertyContext context;
                var createdContext = PropertyContext.GetSafeContext(this, out context, ContextViewModelEvent.All);
                context.Add(nameof(DisDetailDisSummaryDisDosageInstructions));
                _disDetailDisSummaryDisDosageInstructions = value;
                if (createdContext)
                {
                    context.Dispose();
                }
            }
        }
		
		/// <summary>
		/// Enable flag for the designated establishment unique id. Like the others, its getter ANDs
		/// the stored field with IsDisDetailDisSummaryEnabled.
		/// </summary>
		public bool IsDisDetailDisSummaryDesignatedEstablishmentUniqueIdEnabled
		{
			get => _isdisDetailDisSummaryDesignatedEstablishmentUniqueIdEnabled && IsDisDetailDisSummaryEnabled;
			set
			{
				if (_isdisDetailDisSummaryDesignatedEstablishmentUniqueIdEnabled == value) return;
				_isdisDetailDisSummaryDesignatedEstablishmentUniqueIdEnabled = value;
				RaiseIsDisDetailDisSummaryDesignatedEstablishmentUniqueIdEnabled();
			}
		}
		/// <summary>
		/// Raises PropertyChanged for the establishment id enable flag. It is called only from that
		/// flag's setter, after the field has changed.
		/// </summary>
		private void RaiseIsDisDetailDisSummaryDesignatedEstablishmentUniqueIdEnabled()
		{
			RaisePropertyChanged(nameof(IsDisDetailDisSummaryDesignatedEstablishmentUniqueIdEnabled));
		}
    }
}
