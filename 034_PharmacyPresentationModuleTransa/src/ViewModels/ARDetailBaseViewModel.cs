namespace Pharmacy.Presentation.Module.Transaction.ViewModels
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Unity;
    using Unity.Resolution;
    using Pharmacy.DataContract.AR;
    using Pharmacy.DataContract.AR.Enum;
    using Pharmacy.DataContract.Prescription;
    using Pharmacy.DataContract.Prescription.Enum;
    using Pharmacy.DataContract.TaskItem;
    using Pharmacy.DataContract.Transaction;
    using Pharmacy.Presentation.Container;
    using Pharmacy.Presentation.Helpers;
    using Pharmacy.Presentation.ViewModel;
    using Infrastructure.Common.Helpers;
    using Infrastructure.Common.Extension;
    using Infrastructure.DataContract.Enum;
    using Infrastructure.DataContract.Formatter;
    using Infrastructure.DataContract.Helper;
    using Pharmacy.DataContract.Patient;

    /// <summary>
    /// Base AR view model used in the worklfow related to work order validations, packagings and deferrals
    /// </summary>
    public class ARDetailBaseViewModel : ContainerViewModel
    {
        /// <summary>
        /// Gets the param overrides.
        /// </summary>
        /// <param name="arDetail">The AR detail.</param>
        /// <returns>The resolver overrides for an AR detail view model.</returns>
        public static ResolverOverride[] GetParamOverrides(ARDetailDataContract arDetail)
        {
            // Unity uses these overrides to resolve the view model with only an AR detail, and the
            // scheduled transactions and work order patients are given as empty collections rather
            // than null. With them empty, IsPostdated is checked against no schedules and
            // CurrentWorkOrderPatient stays null.
            return new ResolverOverride[]
                {
                    new DependencyOverride<ARDetailDataContract>(arDetail),
                    new DependencyOverride<IEnumerable<ScheduledTransactionDataContract>>(new ScheduledTransactionDataContract[0]),
                    new DependencyOverride<List<WorkOrderPatientDataContract>>(new List<WorkOrderPatientDataContract>()),
                };
        }

        /// <summary>
        /// The model.
        /// </summary>
        protected readonly ARDetailDataContract _arDetail;
        /// <summary>
        /// The constructor stores this collection as given and never copies it, so a caller that
        /// changes it later also changes what IsPostdated sees.
        /// </summary>
        private readonly IEnumerable<ScheduledTransactionDataContract> _scheduledTransactions;
        /// <summary>
        /// This list may be null or empty, and CurrentWorkOrderPatient handles both cases by
        /// returning null.
        /// </summary>
        private readonly List<WorkOrderPatientDataContract> _workOrderPatients;
        private string _counsellingPhoneNumber;
        private CounsellingType _selectedCounsellingType;

        /// <summary>
        /// Initializes a new instance of the <see cref="ARDetailBaseViewModel"/> class.
        /// </summary>
        /// <param name="arDetail">The AR detail data model.</param>
        /// <param name="scheduledTransactions">The scheduled transactions.</param>
        /// <param name="workOrderPatients">The work order patients.</param>
        public ARDetailBaseViewModel(
            ARDetailDataContract arDetail,
            IEnumerable<ScheduledTransactionDataContract> scheduledTransactions,
            List<WorkOrderPatientDataContract> workOrderPatients)
            : base(typeof(ARDetailBaseViewModel).Name)
        {
            this._arDetail = arDetail;
            this._scheduledTransactions = scheduledTransactions;
            this._workOrderPatients = workOrderPatients;

            // None is never kept as the selection, because CounsellingTypeList leaves None out and
            // the combo box would have no matching item. When there is no matching work order
            // patient, or its type is None, the selection falls back to Accepted.
            this.SelectedCounsellingType = this.CurrentWorkOrderPatient != null && this.CurrentWorkOrderPatient.CounsellingType != CounsellingType.Unknown
                                               ? this.CurrentWorkOrderPatient.CounsellingType
                                               : CounsellingType.Accepted;

            // This runs after the fields are set, because CurrentWorkOrderPatient reads
            // _workOrderPatients and PatientUniqueId. A missing patient passes null to the
            // formatter.
            this.CounsellingPhoneNumber = PhoneNumberFormatter.GetFormattedPhoneNumber(this.CurrentWorkOrderPatient?.CounsellingPhoneNumber, true);
        }

        /// <summary>
        /// Gets the ARDetail Unique id.
        /// </summary>
        /// <value>
        /// The AR detail unique id.
        /// </value>
        public Guid ARDetailUniqueId
        {
            get
            {
                return this._arDetail.UniqueId;
            }
        }

        /// <summary>
        /// Gets the date.
        /// </summary>
        /// <value>
        /// The date.
        /// </value>
        public string Date
        {
            get
            {
                // The creation date is shown in the active culture of the application and in the
                // local time zone of the machine.
                return DateTimeFormatter.GetLocalizedDate(this._arDetail.CreationDate, this.ViewModelFactory.ApplicationContext.ActiveCultureName.ConvertToCultureInfo(), TimeZoneInfo.Local);
            }
        }

        /// <summary>
        /// Gets the rx number.
        /// </summary>
        /// <value>
        /// The rx number.
        /// </value>
        public string RxNumber
        {
            get
            {
                // A prescription Rx number wins over a professional service number. When both are
                // set, only the Rx number is shown, padded to eight digits.
                if (this._arDetail.PrescriptionRxNumber.HasValue)
                {
                    return new RxNumber(this._arDetail.PrescriptionRxNumber.Value).To8DigitsString();
                }

                if (this._arDetail.ProfessionalServiceNumber.HasValue)
                {
                    return this._arDetail.ProfessionalServiceNumber.Value.ToString();
                }

                // When neither number is set, the result is null, and the binding shows nothing.
                return null;
            }
        }

        /// <summary>
        /// Gets the description.
        /// </summary>
        /// <value>
        /// The description.
        /// </value>
        public string Description
        {
            get
            {
                return this._arDetail.Description;
            }
        }

        /// <summary>
        /// Gets the uniqueId of the patient.
        /// </summary>
        /// <value>
        /// The patient.
        /// </value>
        public Guid PatientUniqueId
        {
            get
            {
                // This throws if the AR detail has no Patient. CurrentWorkOrderPatient calls it
                // for every work order patient it compares.
                return this._arDetail.Patient.UniqueId;
            }
        }

        /// <summary>
        /// Gets the full patient.
        /// </summary>
        /// <value>
        /// The full patient.
        /// </value>
        public PatientDataContract FullPatient
        {
            get
            {
                return this._arDetail.FullPatient;
            }
        }

        /// <summary>
        /// Gets the full name of the patient.
        /// </summary>
        /// <value>
        /// The full name of the patient.
        /// </value>
        public string PatientName
        {
            get
            {
                // When a name part is null it becomes empty, so a missing first name gives a
                // leading space.
                return string.Format("{0} {1}", this._arDetail.PatientFirstName, this._arDetail.PatientLastName);
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is animal file.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is animal file; otherwise, <c>false</c>.
        /// </value>
        public bool IsAnimalFile
        {
            get
            {
                return this._arDetail.IsAnimalFile;
            }
        }

        /// <summary>
        /// Gets Taxable.
        /// </summary>
        /// <value>
        /// The taxable.
        /// </value>
        public string Taxable
        {
            get
            {
                // The null-conditional covers only a missing AR detail. Every other member of this
                // class reads _arDetail directly.
                return this._arDetail?.TaxableAttribute.GetTaxableAbbreviation();
            }
        }

        /// <summary>
        /// Gets the amount.
        /// </summary>
        /// <value>
        /// The amount.
        /// </value>
        public decimal Amount
        {
            get
            {
                return this._arDetail.Amount;
            }
        }

        /// <summary>
        /// Gets the source.
        /// </summary>
        /// <value>
        /// The source.
        /// </value>
        public string Source
        {
            get
            {
                // The stored source is cast to ARDetailSource with no range check. A value
                // outside the enum goes to GetLocalizedText as it is.
                return ((ARDetailSource)this._arDetail.Source).GetLocalizedText();
            }
        }

        /// <summary>
        /// Gets the data validation sign off status.
        /// </summary>
        /// <value>
        /// The RX entry validation sign off status.
        /// </value>
        public ARDetailSignedMode RxEntryValidationSignOffStatus
        {
            get
            {
                return this._arDetail.RxEntryValidationSignedMode;
            }
        }

        /// <summary>
        /// Gets the container content validation sign off status.
        /// </summary>
        /// <value>
        /// The container validation sign off status.
        /// </value>
        public ARDetailSignedMode ContainerContentValidationSignOffStatus
        {
            get
            {
                return this._arDetail.ContainerContentValidationSignedMode;
            }
        }

        /// <summary>
        /// Gets the qty.
        /// </summary>
        /// <value>
        /// The qty.
        /// </value>
        public string Qty
        {
            get
            {
                return this._arDetail.Qty.ToMaximumOfTwoDigits();
            }
        }

        /// <summary>
        /// Gets the patient note.
        /// </summary>
        /// <value>
        /// The patient note.
        /// </value>
        public string PatientNote
        {
            get
            {
                return this._arDetail.PatientNote;
            }
        }

        /// <summary>
        /// Gets the prescription service.
        /// </summary>
        /// <value>
        /// The prescription service.
        /// </value>
        public Infrastructure.DataContract.DataContractBase PrescriptionService
        {
            get
            {
                return this._arDetail.PrescriptionService;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is deferred.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is deferred; otherwise, <c>false</c>.
        /// </value>
        public bool IsDeferred
        {
            get
            {
                return this._arDetail.IsDeferred();
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is postdated.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is postdated; otherwise, <c>false</c>.
        /// </value>
        public bool IsPostdated
        {
            get
            {
                // Whether a detail is postdated depends on the scheduled transactions given at
                // construction. These are empty when the model is built through GetParamOverrides.
                return this._arDetail.IsPostDated(this._scheduledTransactions);
            }
        }

        /// <summary>
        /// Gets a value indicating whether the dispensation is stopped.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is stopped; otherwise, <c>false</c>.
        /// </value>
        public bool IsStopped
        {
            get
            {
                return this._arDetail.PrescriptionRxStatus == RxStatus.Stopped;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is unsigned data validation.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is unsigned RX entry validation; otherwise, <c>false</c>.
        /// </value>
        public bool IsUnsignedRxEntryValidation
        {
            get
            {
                return this._arDetail.RxEntryValidationSignedMode == ARDetailSignedMode.Unsigned;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is unsigned container validation.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is unsigned container content validation; otherwise, <c>false</c>.
        /// </value>
        public bool IsUnsignedContainerContentValidation
        {
            get
            {
                return this._arDetail.ContainerContentValidationSignedMode == ARDetailSignedMode.Unsigned;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is unsigned counselling.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is unsigned counselling; otherwise, <c>false</c>.
        /// </value>
        public bool IsUnsignedCounselling
        {
            get
            {
                return this._arDetail.CounsellingSignedMode == ARDetailSignedMode.Unsigned;
            }
        }

        private WorkOrderPatientDataContract CurrentWorkOrderPatient
        {
            get
            {
                // This returns null for both a null list and an empty list. Callers only need to
                // check the result for null.
                if (this._workOrderPatients?.Any() != true)
                {
                    return null;
                }

                // Patients are matched by unique id, and entries without a Patient are skipped. If
                // there are duplicates, the first one wins.
                return this._workOrderPatients.FirstOrDefault(p => p.Patient?.UniqueId == this.PatientUniqueId);
            }
        }

        /// <summary>
        /// Gets a value indicating whether the counselling information should be visible or not.
        /// </summary>
        /// <value>
        /// <c>true</c> if the counselling information should be visible, <c>false</c> otherwise.
        /// </value>
        public bool IsCounsellingVisible
        {
            get
            {
                // This uses the same test as the constructor's fallback. Counselling is hidden
                // exactly when the selection was forced to Office.
                return this.CurrentWorkOrderPatient != null && this.CurrentWorkOrderPatient.CounsellingType != CounsellingType.Unknown;
            }
        }

        /// <summary>
        /// Gets or sets the counselling phone number selected by the pharmacist.
        /// </summary>
        public string CounsellingPhoneNumber
        {
            get
            {
                return this._counsellingPhoneNumber;
            }

            set
            {
                this._counsellingPhoneNumber = value;
                this.RaisePropertyChanged(() => this.CounsellingPhoneNumber);
            }
        }

        /// <summary>
        /// Gets the list of counselling type.
        /// </summary>
        public ObservableConcurrentCollection<EnumViewModel<CounsellingType>> CounsellingTypeList
        {
            get
            {
                // Every read builds a new collection, and None is left out so the pharmacist
                // cannot pick it.
                return EnumViewModel<CounsellingType>.GetItems(null, item => item != CounsellingType.Unknown);
            }
        }

        /// <summary>
        /// Gets or sets the counselling type selected by the pharmacist.
        /// </summary>
        public CounsellingType SelectedCounsellingType
        {
            get
            {
                return this._selectedCounsellingType;
            }

            set
            {
                this._selectedCounsellingType = value;
                this.RaisePropertyChanged(() => this.SelectedCounsellingType);
            }
        }

        /// <summary>
        /// Refreshes the bindings.
        /// </summary>
        public virtual void RefreshBinding()
        {
            // to have the relative values in the xaml bind properly update each time the view is updated
        }
    }
}
