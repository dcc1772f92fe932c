using System;
using Pharmacy.DataContract.AR;
using Pharmacy.DataContract.Prescription;

namespace Pharmacy.Presentation.ViewModel
{
    /// <summary>
    /// Read-only work order line built from a receivable entry, which has no prescription
    /// identifier or written date.
    /// </summary>
    public class WorkOrderEditorARDetailItemViewModel : WorkOrderEditorItemBaseViewModel
    {
        /// <summary>AR detail shown by this item.</summary>
        private readonly ARDetailDataContract _arDetail;
        /// <summary>Backing field for ValidateData.</summary>
        private bool _isValid;

        /// <summary>
        /// Construct a <see cref="WorkOrderEditorARDetailItemViewModel"/> object.
        /// </summary>
        /// <param name="arDetail">AR detail.</param>
        public WorkOrderEditorARDetailItemViewModel(
            ARDetailDataContract arDetail)
        {
            _arDetail = arDetail;
            // Receivable lines start valid.
            IsValid = true;
        }

        /// <summary>
        /// Gets the flag indicating if the backing data are valid.
        /// </summary>
        public override bool IsValid
        {
            get { return _isValid; }
            set
            {
                _isValid = value;
                RaisePropertyChanged(() => IsValid);
            }
        }

        /// <summary>
        /// Gets the flag indicating if the view should allow updates of the backing data.
        /// </summary>
        public override bool IsReadOnly { get { return true; } }

        /// <summary>
        /// Gets the AR detail patient information.
        /// </summary>
        public override string PatientLastName { get { return _arDetail.PatientLastName; } }

        /// <summary>
        /// Gets the AR detail patient information.
        /// </summary>
        public override string PatientFirstName { get { return _arDetail.PatientFirstName; } }

        /// <summary>
        /// Gets the AR detail patient information.
        /// </summary>
        public override string PatientFullName { get { return $"{_arDetail.PatientFirstName} {_arDetail.PatientLastName}"; } }

        /// <summary>
        /// Gets the AR detail patient information.
        /// </summary>
        public override Guid? PatientUniqueId { get { return _arDetail.Patient?.UniqueId; } }

        /// <summary>
        /// Gets the AR detail type.
        /// </summary>
        public override string TaskItemType { get { return _arDetail.Source.ToString(); } }

        /// <summary>
        /// No PrescriptionIdentifier.
        /// </summary>
        public override Guid? PrescriptionIdentifier { get { return null; } }

        /// <summary>
        /// Gets the AR rx number.
        /// </summary>
        public override string RxNumber
        {
            get
            {
                if (_arDetail.PrescriptionRxNumber.HasValue)
                {
                    return new RxNumber(_arDetail.PrescriptionRxNumber.Value).To8DigitsString();
                }

                // Falls back to the professional service number when there is no prescription Rx
                // number, and to an empty string when neither exists.
                return _arDetail.ProfessionalServiceNumber.HasValue ? _arDetail.ProfessionalServiceNumber.ToString() : string.Empty;
            }
        }

        /// <summary>
        /// No WrittenDate.
        /// </summary>
        public override string WrittenDate { get { return string.Empty; } }

        /// <summary>
        /// Gets the AR detail description.
        /// </summary>
        public override string ProductName { get { return _arDetail.Description; } }

        /// <summary>
        /// An AR detail is never a compound.
        /// </summary>
        public override bool IsCompound { get { return false; } }

        /// <summary>
        /// Gets the AR detail patient note.
        /// </summary>
        public override string Comment
        {
            // The setter ignores values, so the note cannot be edited from this line.
            get { return _arDetail.PatientNote; }
            set
            {
            }
        }
    }
}
