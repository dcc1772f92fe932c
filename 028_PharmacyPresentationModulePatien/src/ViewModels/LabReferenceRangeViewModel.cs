/*
 * Holds one editable lab reference range row: the test's identity and unit, an optional numeric
 * min/max band and a free-text reference. Each setter raises change notification only when the
 * value actually differs. MinValue, MaxValue and Reference also mark themselves dirty through the
 * base container by property name. Changing either bound re-runs the range check, which always
 * reports its error against MaxValue.
 */
using System;
using System.Linq.Expressions;
using Infrastructure.DataContract.Enum;
using Microsoft.Practices.Prism.ViewModel;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Module.Patient.ViewModels.Resources;

namespace Pharmacy.Presentation.Module.Patient.ViewModels
{
    public class LabReferenceRangeViewModel : ContainerViewModel
    {
        private string _labTestName;
        private bool _isPrimaryValue;
        private string _unitDescription;
        private decimal? _minValue;
        private decimal? _maxValue;
        private string _reference;

        /// <summary>
        /// Passes the class name to the base container.
        /// </summary>
        public LabReferenceRangeViewModel()
            : base(typeof (LabReferenceRangeViewModel).Name)
        {
        }

        /// <summary>
        /// Plain auto-properties like this one and Unit raise no change notification and are not
        /// dirty-tracked.
        /// </summary>
        public Guid LabTestUniqueId { get; set; }

        public Guid? LabReferenceRangeUniqueId { get; set; }

        public string LabTestName
        {
            get { return _labTestName; }
            set
            {
                // The equality check keeps an unchanged assignment from raising notifications or,
                // on the tracked properties, from marking the row dirty.
                if (_labTestName != value)
                {
                    _labTestName = value;
                    RaisePropertyChanged(() => LabTestName);
                }
            }
        }

        public bool IsPrimaryValue
        {
            get { return _isPrimaryValue; }
            set
            {
                if (_isPrimaryValue != value)
                {
                    _isPrimaryValue = value;
                    RaisePropertyChanged(() => IsPrimaryValue);
                }
            }
        }

        public LabTestUnit Unit { get; set; }

        public string UnitDescription
        {
            get { return _unitDescription; }
            set
            {
                if (_unitDescription != value)
                {
                    _unitDescription = value;
                    RaisePropertyChanged(() => UnitDescription);
                }
            }
        }

        public decimal? MinValue
        {
            get { return _minValue; }
            set
            {
                if (_minValue != value)
                {
                    _minValue = value;
                    RaisePropertyChanged(() => MinValue);
                    // Dirty state is keyed by the property name string extracted from the
                    // expression.
                    HandleDirtyFlag(PropertySupport.ExtractPropertyName(() => MinValue));
                    // Re-validates after every change to either bound, so correcting MinValue can
                    // clear an error shown on MaxValue.
                    RefreshMinMaxValueError();
                }
            }
        }

        public decimal? MaxValue
        {
            get { return _maxValue; }
            set
            {
                if (_maxValue != value)
                {
                    _maxValue = value;
                    RaisePropertyChanged(() => MaxValue);
                    HandleDirtyFlag(PropertySupport.ExtractPropertyName(() => MaxValue));
                    RefreshMinMaxValueError();
                }
            }
        }

        public string Reference
        {
            get { return _reference; }
            set
            {
                if (_reference != value)
                {
                    _reference = value;
                    RaisePropertyChanged(() => Reference);
                    HandleDirtyFlag(PropertySupport.ExtractPropertyName(() => Reference));
                }
            }
        }

        /// <summary>
        /// Clears any existing MaxValue error first, then adds one only when both bounds are set
        /// and Min exceeds Max. Min 10, Max 5 gives the error; Min 5, Max 5 is allowed; a null
        /// bound on either side leaves no error.
        /// </summary>
        private void RefreshMinMaxValueError()
        {
            RemoveError(PropertySupport.ExtractPropertyName(() => MaxValue));

            if (MinValue.HasValue && MaxValue.HasValue)
            {
                if (MinValue > MaxValue)
                {
                    AddError(PropertySupport.ExtractPropertyName(() => MaxValue),
                             Resources.PatientLabReferenceRangeEditorViewModel.MaximumValueMustBeGreaterThanMinimumValue);
                }
            }
        }
    }
}
