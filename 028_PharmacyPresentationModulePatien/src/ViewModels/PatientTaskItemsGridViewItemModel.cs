using System;
using System.Globalization;
using Infrastructure.Common.Extension;
using Infrastructure.Common.Helpers;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Formatter;
using Infrastructure.DataContract.Helper;
using Pharmacy.DataContract.Patient;
using FollowUpType = Pharmacy.DataContract.Patient.Enum.FollowUpType;
using PatientTaskItemsGridViewItemModelResources = Pharmacy.Presentation.Module.Patient.ViewModels.Resources.PatientTaskItemsGridViewItemModel;

namespace Pharmacy.Presentation.Module.Patient.ViewModels
{
    /// <summary>The patient task items grid view item model.</summary>
    public class PatientTaskItemsGridViewItemModel
    {
        /// <summary>The _task item data contract.</summary>
        private readonly TaskItemDataContract _taskItemDataContract;

        /// <summary>The _active culture name.</summary>
        private readonly string _activeCultureName;

        /// <summary>Initializes a new instance of the <see cref="PatientTaskItemsGridViewItemModel" /> class.</summary>
        /// <param name="taskItemDataContract">The task item data contract.</param>
        /// <param name="activeCultureName">Name of the active culture.</param>
        public PatientTaskItemsGridViewItemModel(TaskItemDataContract taskItemDataContract, string activeCultureName)
        {
            // The data contract may be null; every getter below checks it and returns an empty
            // string, null or false instead of throwing.
            _taskItemDataContract = taskItemDataContract;
            // This culture name is used only for the creation, modification and deletion texts;
            // the due date and birth date use the current UI culture instead.
            _activeCultureName = activeCultureName;
        }

        /// <summary>Gets the task item data contract.</summary>
        public TaskItemDataContract TaskItemDataContract
        {
            get { return _taskItemDataContract; }
        }

        /// <summary>Gets a value indicating whether this instance is alert.</summary>
        public bool IsAlert => _taskItemDataContract?.IsAlert ?? false;

        /// <summary>Gets the localized follow up type.</summary>
        public string LocalizedFollowUpType
        {
            get
            {
                // The empty string keeps the grid cell blank for a null contract, where the
                // nullable enum properties would give null.
                return _taskItemDataContract == null ? string.Empty : EnumHelper.GetLocalizedText(_taskItemDataContract.FollowUpType);
            }
        }

        /// <summary>Gets the type of the follow up.</summary>
        public FollowUpType? FollowUpType => _taskItemDataContract?.FollowUpType;

        /// <summary>Gets the rx number.</summary>
        public long? RxNumber => _taskItemDataContract?.PrescriptionOriginalRxNumber;

        /// <summary>Gets the description.</summary>
        public string Description => _taskItemDataContract?.Description;

        /// <summary>Gets the comment.</summary>
        public string Comment => _taskItemDataContract?.Comment;

        /// <summary>Gets the full name of the patient.</summary>
        public string PatientFullName => _taskItemDataContract?.PatientFullName;

        /// <summary>Gets the due date.</summary>
        public string DueDate
        {
            get
            {
                // Null rather than empty when there is no due date, so an empty cell and an unset
                // date look the same to the binding.
                return _taskItemDataContract == null || !_taskItemDataContract.DueDate.HasValue ? null : DateTimeFormatter.GetLocalizedDate(_taskItemDataContract.DueDate.Value, CultureInfo.CurrentUICulture, TimeZoneInfo.Local);
            }
        }

        /// <summary>Gets the full name of the assigned to user.</summary>
        public string AssignedToUserFullName => _taskItemDataContract?.AssignedToUserFullName;

        /// <summary>Gets the product description.</summary>
        public string ProductDescription
        {
            // The three parts are always joined with single spaces, so a missing strength or form
            // leaves extra spaces, e.g. "Name  Tablet".
            get { return _taskItemDataContract == null ? string.Empty : $"{_taskItemDataContract.PrescriptionProductName} {_taskItemDataContract.PrescriptionMedicationStrength} {_taskItemDataContract.PrescriptionMedicationForm}"; }
        }

        /// <summary>Gets the patient unique id.</summary>
        public Guid? PatientUniqueId => _taskItemDataContract?.PatientUniqueId;

        /// <summary>Gets the prescription rx unique id.</summary>
        public Guid? PrescriptionRxUniqueId => _taskItemDataContract?.PrescriptionRxUniqueId;

        /// <summary>Gets the localized status.</summary>
        public string LocalizedStatus
        {
            get { return _taskItemDataContract == null ? string.Empty : EnumHelper.GetLocalizedText(_taskItemDataContract.Status); }
        }

        /// <summary>Gets the status.</summary>
        public TaskItemStatus? Status
        {
            get { return (TaskItemStatus?)_taskItemDataContract?.Status; }
        }

        /// <summary>Gets the rx number and product.</summary>
        public string RxNumberAndProduct { get { return _taskItemDataContract == null || !_taskItemDataContract.PrescriptionOriginalRxNumber.HasValue ? string.Empty : _taskItemDataContract.PrescriptionOriginalRxNumber.Value + " " + ProductDescription; } }

        /// <summary>Gets the name of the care plan.</summary>
        public string CarePlanName => _taskItemDataContract?.CarePlanName;

        /// <summary>Gets the clinical service number and name.</summary>
        public string ClinicalServiceNumberAndName { get { return _taskItemDataContract == null || !_taskItemDataContract.ClinicalServiceNumber.HasValue || _taskItemDataContract.ClinicalServiceTitle == null ? string.Empty : $"{_taskItemDataContract.ClinicalServiceNumber.Value} {_taskItemDataContract.ClinicalServiceTitle.Current}"; } }

        /// <summary>Gets the creation user.</summary>
        public string CreationUser
        {
            get
            {
                // Built only when a creator name exists, as "Name On date At time" with localized
                // words. The creation date is converted to local time here before being formatted
                // with the active culture.
                return _taskItemDataContract == null || string.IsNullOrEmpty(_taskItemDataContract.CreationUserFullName) ? string.Empty : $"{_taskItemDataContract.CreationUserFullName} {PatientTaskItemsGridViewItemModelResources.On} {DateTimeFormatter.GetLocalizedDate(_taskItemDataContract.CreationDate.ToLocalTime(), LanguageHelper.ConvertToCultureInfo(_activeCultureName), TimeZoneInfo.Local)} {PatientTaskItemsGridViewItemModelResources.At} {_taskItemDataContract.CreationDate.ToLocalTime().GetLocalizedTime(LanguageHelper.ConvertToCultureInfo(_activeCultureName), TimeZoneInfo.Local)}";
            }
        }

        /// <summary>Gets the modification user.</summary>
        public string ModificationUser
        {
            get
            {
                // Hidden once the item has a deletion date, so a deleted item shows its deletion
                // line and not this one. It also needs a modification date; the name itself may be
                // empty.
                return _taskItemDataContract == null || !_taskItemDataContract.ModificationDate.HasValue || _taskItemDataContract.Deleted.HasValue ? string.Empty : $"{_taskItemDataContract.ModificationUserFullName} {PatientTaskItemsGridViewItemModelResources.On} {DateTimeFormatter.GetLocalizedDate(_taskItemDataContract.ModificationDate.Value.ToLocalTime(), LanguageHelper.ConvertToCultureInfo(_activeCultureName), TimeZoneInfo.Local)} {PatientTaskItemsGridViewItemModelResources.At} {_taskItemDataContract.ModificationDate.Value.ToLocalTime().GetLocalizedTime(LanguageHelper.ConvertToCultureInfo(_activeCultureName), TimeZoneInfo.Local)}";
            }
        }

        /// <summary>Gets the suppression user.</summary>
        public string SuppressionUser
        {
            get
            {
                // Shown whenever a deletion date exists, using the modification user name together
                // with the deletion timestamp.
                return _taskItemDataContract == null || !_taskItemDataContract.Deleted.HasValue ? string.Empty : $"{_taskItemDataContract.ModificationUserFullName} {PatientTaskItemsGridViewItemModelResources.On} {DateTimeFormatter.GetLocalizedDate(_taskItemDataContract.Deleted.Value.ToLocalTime(), LanguageHelper.ConvertToCultureInfo(_activeCultureName), TimeZoneInfo.Local)} {PatientTaskItemsGridViewItemModelResources.At} {_taskItemDataContract.Deleted.Value.ToLocalTime().GetLocalizedTime(LanguageHelper.ConvertToCultureInfo(_activeCultureName), TimeZoneInfo.Local)}";
            }
        }

        /// <summary>Gets the patient birth.</summary>
        public string PatientBirth
        {
            get
            {
                return _taskItemDataContract == null || !_taskItemDataContract.PatientBirthDate.HasValue ? null : DateTimeFormatter.GetLocalizedDate(_taskItemDataContract.PatientBirthDate.Value, CultureInfo.CurrentUICulture, TimeZoneInfo.Local);
            }
        }

        /// <summary>Gets the patient age.</summary>
        public string PatientAge
        {
            get
            {
                // The age text comes from the birth date and the local time zone, so it is null
                // whenever the birth date is missing.
                return _taskItemDataContract == null || !_taskItemDataContract.PatientBirthDate.HasValue ? null : BirthDateHelper.CalculateFormattedAge(_taskItemDataContract.PatientBirthDate.Value, TimeZoneInfo.Local);
            }
        }

        /// <summary>Gets the patient gender.</summary>
        public string PatientGender
        {
            get { return _taskItemDataContract == null ? (string)null : EnumHelper.GetLocalizedText(_taskItemDataContract.PatientGender); }
        }

        /// <summary>Gets the patient phone.</summary>
        public string PatientPhone
        {
            // The phone is formatted on every read; null is returned only when the contract itself
            // is missing.
            get { return _taskItemDataContract == null ? (string)null : PhoneNumberFormatter.GetFormattedPhoneNumber(_taskItemDataContract.PatientDefaultPhoneNumber, true); }
        }
    }
}
