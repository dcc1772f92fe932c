/*
 * Presents one lab reference range as a list row. SetLabReferenceRangeListItemData stores a name
 * and the range contract, and the other properties read from or write straight into that contract.
 * While no contract is held, getters return false, an empty string or null, and setters do
 * nothing. Changing either bound reruns a min/max check that puts a validation error on
 * RangeMaxValue. This item cannot be a navigation target: both navigation overrides throw.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Infrastructure.Common.Extension;
using Infrastructure.DataContract.Helper;
using Pharmacy.DataContract.LabTest;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Container.Interface.Patient;
using Pharmacy.Presentation.Module.Patient.ViewModels.Resources;
using Pharmacy.Presentation.ViewModelService.Navigation;
using Pharmacy.Presentation.ViewportManager;
using Microsoft.Practices.Prism.ViewModel;

namespace Pharmacy.Presentation.Module.Patient.ViewModels
{
    public class PatientLabTestEditorRangeListViewItemModel : ContainerViewModel<LabReferenceRangeDataContract>, IPatientLabTestEditorRangeListViewItemModel
    {
        #region Constructors and Destructors

        public PatientLabTestEditorRangeListViewItemModel()
            : base(typeof(PatientLabTestEditorRangeListViewItemModel).Name)
        {
        }

        #endregion

        #region Properties

        public LabReferenceRangeDataContract LabReferenceRange { get; set; }

        #endregion

        #region Public Methods and Operators

        public void SetLabReferenceRangeListItemData(string labReferenceRangeName, LabReferenceRangeDataContract labReferenceRange)
        {
            // Active is cleared and Loading set before the fields change, and both are restored
            // once the new data is in place.
            Active = false;
            Loading = true;

            // Dirty flags are reset before the new values are assigned.
            ClearDirtyFlags();

            RangeName = labReferenceRangeName;

            // A null range keeps the contract assigned earlier, so only the name is replaced.
            if (null != labReferenceRange)
            {
                AssignBinding(labReferenceRange);
            }

            Active = true;
            Loading = false;
        }

        #endregion

        #region Methods

        protected override bool IsNavigationTarget(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
        {
            // Throws for every request type, so navigation never reaches this item.
            throw new Infrastructure.Common.Exception.RequestNavigateDeprecatedException(GetType(), requestType.ToString());
        }

        protected override NavigationResult OnNavigatedTo(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
        {
            throw new Infrastructure.Common.Exception.RequestNavigateDeprecatedException(GetType(), requestType.ToString());
        }

        #endregion

        #region performance relevant functions

        public void AssignDataContext(ref LabReferenceRangeDataContract dataContract)
        {
        }

        private void AssignBinding(LabReferenceRangeDataContract labReferenceRange)
        {            
            // Only stores the reference. Later setter calls change this same contract object.
            LabReferenceRange = labReferenceRange;
        }

        #endregion

        #region Range Editor Properties

        public string RangeName { get; set; }

        public bool IsPrimaryValue
        {
            get
            {
                // A row without a contract is never primary.
                if (null == LabReferenceRange)
                    return false;

                return LabReferenceRange.IsPrimaryValue;
            }
        }

        public string RangeLevel
        {
            get
            {
                if (null == LabReferenceRange)
                    return string.Empty;

                // Level and Unit are shown as localized text from EnumHelper rather than their raw
                // values.
                return EnumHelper.GetLocalizedText(LabReferenceRange.Level);
            }
        }

        public string RangeUnit
        {
            get
            {
                if (null == LabReferenceRange)
                    return string.Empty;

                return EnumHelper.GetLocalizedText(LabReferenceRange.Unit);
            }
        }

        public string RangeMinValueText
        {
            get
            {
                // Blank when there is no contract or the bound is unset, so a missing minimum
                // shows as empty text.
                if (null == LabReferenceRange || !LabReferenceRange.MinValue.HasValue)
                    return string.Empty;

                return LabReferenceRange.MinValue.Value.ToMaximumOfTwoDigits();
            }
        }

        public decimal? RangeMinValue
        {
            get
            {
                return null == LabReferenceRange ? null : LabReferenceRange.MinValue;
            }

            set
            {
                if (null == LabReferenceRange)
                    return;

                // No change notification is raised here for the value or for its text form.
                LabReferenceRange.MinValue = value;

                // The check also runs after a bound is cleared to null, which removes any earlier
                // error.
                RefreshMinMaxValueError();
            }
        }

        public string RangeMaxValueText
        {
            get
            {
                if (null == LabReferenceRange || !LabReferenceRange.MaxValue.HasValue)
                    return string.Empty;

                return LabReferenceRange.MaxValue.Value.ToMaximumOfTwoDigits();
            }
        }

        public decimal? RangeMaxValue
        {
            get
            {
                return null == LabReferenceRange ? null : LabReferenceRange.MaxValue;
            }

            set
            {
                if (null == LabReferenceRange)
                    return;

                LabReferenceRange.MaxValue = value;

                RefreshMinMaxValueError();
            }
        }

        public string RangeReference
        {
            get
            {
                return null == LabReferenceRange ? string.Empty : LabReferenceRange.Reference;
            }

            set
            {
                // The reference text is stored as given and is not validated.
                if (null == LabReferenceRange)
                    return;

                LabReferenceRange.Reference = value;
            }
        }

        private void RefreshMinMaxValueError()
        {
            // The error is kept only on RangeMaxValue and is always removed first, so correcting
            // either bound clears it. For example, min 5 and max 3 add the error; setting max to
            // 7, or min to 2, then removes it without adding it back.
            RemoveError(PropertySupport.ExtractPropertyName(() => RangeMaxValue));

            decimal? minCheck = RangeMinValue;
            decimal? maxCheck = RangeMaxValue;

            // Bounds are compared only when both have values. Equal bounds pass, so min 4 and max
            // 4 is valid.
            if (minCheck.HasValue && maxCheck.HasValue && minCheck > maxCheck)
                AddError(PropertySupport.ExtractPropertyName(() => RangeMaxValue), Resources.PatientLabTestEditorRangeListViewItemModel.MaximumValueMustBeGreaterThanMinimumValue);
        }

        #endregion
    }
}
