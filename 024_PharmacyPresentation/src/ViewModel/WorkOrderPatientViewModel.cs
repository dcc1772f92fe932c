/*
 * Wraps a work-order patient data contract for binding, reading and writing counselling settings
 * directly on the wrapped object. Setters also raise notifications for the display text and
 * enabled flag derived from the same field, so dependent bindings refresh together.
 */
using Infrastructure.DataContract.Formatter;
using Infrastructure.DataContract.Helper;
using Pharmacy.DataContract.TaskItem;
using Pharmacy.DataContract.Transaction;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Helpers;

namespace Pharmacy.Presentation.ViewModel
{
    public class WorkOrderPatientViewModel : ContainerViewModel
    {
        #region Constructors

        public WorkOrderPatientViewModel(WorkOrderPatientDataContract workOrderPatient) : base(typeof(WorkOrderPatientViewModel).Name)
        {
            WorkOrderPatient = workOrderPatient;
        }

        #endregion Constructors

        #region Properties

        public WorkOrderPatientDataContract WorkOrderPatient
        {
            get;
        }

        /// <summary>
        /// First and last name joined by one space; a missing part leaves a leading or trailing
        /// space.
        /// </summary>
        public string PatientName => $"{WorkOrderPatient.PatientFirstName} {WorkOrderPatient.PatientLastName}";

        /// <summary>
        /// GetItems is called on every read of this property.
        /// </summary>
        public ObservableConcurrentCollection<EnumViewModel<CounsellingType>> CounsellingTypeList => EnumViewModel<CounsellingType>.GetItems();

        public CounsellingType SelectedCounsellingType
        {
            get
            {
                return WorkOrderPatient.CounsellingType;
            }
            set
            {
                WorkOrderPatient.CounsellingType = value;
                RaisePropertyChanged(() => SelectedCounsellingType);
                RaisePropertyChanged(() => CounsellingTypeDisplayText);
                // The phone-number enabled flag depends on the counselling type, so it is notified
                // here as well.
                RaisePropertyChanged(() => IsCounsellingPhoneNumberEnabled);
            }
        }

        public string CounsellingTypeDisplayText => EnumHelper.GetLocalizedText(WorkOrderPatient.CounsellingType);

        public string CounsellingPhoneNumber
        {
            get
            {
                return WorkOrderPatient.CounsellingPhoneNumber;
            }
            set
            {
                WorkOrderPatient.CounsellingPhoneNumber = value;
                RaisePropertyChanged(() => CounsellingPhoneNumber);
                RaisePropertyChanged(() => CounsellingPhoneNumberDisplayText);
            }
        }

        /// <summary>
        /// Formatted from the stored number on each read, so it changes only when the number setter
        /// raises its notification.
        /// </summary>
        public string CounsellingPhoneNumberDisplayText => PhoneNumberFormatter.GetFormattedPhoneNumber(WorkOrderPatient.CounsellingPhoneNumber, true);

        /// <summary>
        /// The phone number can be entered only when counselling is by telephone.
        /// </summary>
        public bool IsCounsellingPhoneNumberEnabled => SelectedCounsellingType == CounsellingType.ByTelephone;

        #endregion Properties
    }
}
