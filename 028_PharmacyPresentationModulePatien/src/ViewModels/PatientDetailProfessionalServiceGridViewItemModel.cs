namespace Pharmacy.Presentation.Module.Patient.ViewModels
{
    using System;
    using System.ComponentModel;
    using System.Globalization;
    using System.Linq;

    using Infrastructure.Common.Exception;
    using Infrastructure.DataContract;
    using Infrastructure.DataContract.CDM;
    using Infrastructure.DataContract.Helper;

    using Unity;

    using Pharmacy.DataContract;
    using Pharmacy.DataContract.DIS;
    using Pharmacy.DataContract.Note;
    using Pharmacy.DataContract.Patient;
    using Pharmacy.DataContract.Patient.Enum;
    using Pharmacy.Presentation.Container;
    using Pharmacy.Presentation.Container.Interface.Patient;
    using Pharmacy.Presentation.DataHandler;
    using Pharmacy.Presentation.Module.Patient.Resources;
    using Pharmacy.Presentation.ViewModel;
    using Pharmacy.Presentation.ViewModelService;
    using Pharmacy.Presentation.ViewModelService.Converter;
    using Pharmacy.Presentation.ViewModelService.Navigation;
    using Pharmacy.Presentation.ViewModelService.Persistence;
    using Pharmacy.Presentation.ViewportManager;

    using IViewModel = Infrastructure.WPF.ViewModelService.IViewModel;

    /// <summary>
    /// PatientDetailProfessionalServiceGridViewItemModel
    /// </summary>
    [TypeConverter(typeof(ViewModelConverter<PatientDetailProfessionalServiceGridViewItemModel, IPatientDetailProfessionalServiceGridViewItemModel>))]
    public class PatientDetailProfessionalServiceGridViewItemModel : GridViewItemModel<PatientProfessionalServiceDataContract>, IPatientDetailProfessionalServiceGridViewItemModel, IPersistenceService<PatientProfessionalServiceDataContract>
    {
        #region Public Field

        /// <summary>
        /// EditItem
        /// </summary>
        public Action EditItem;
        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="PatientDetailProfessionalServiceGridViewItemModel"/> class.
        /// </summary>
        public PatientDetailProfessionalServiceGridViewItemModel()
            : base(typeof(PatientDetailProfessionalServiceGridViewItemModel).Name)
        {
        }
        #endregion

        #region Private Properties

        /// <summary>
        /// Gets the CDM data handler.
        /// </summary>
        protected ICdmDataHandler CdmDataHandler
        {
            get
            {
                // Resolved from the container on every access rather than cached.
                return this.ViewModelFactory.ViewModelContainer.Resolve<ICdmDataHandler>();
            }
        }
        #endregion

        #region Public Void Method

        /// <summary>
        /// Loads this instance.
        /// </summary>
        public void Load()
        {
        }

        /// <summary>
        /// Refresh DataModel
        /// </summary>
        public override void RefreshDataModel()
        {
            // Only the update time and user are re-notified here; code columns are refreshed
            // through SetDirtyRow.
            this.RaisePropertyChanged(() => this.LastUpdate);
            this.RaisePropertyChanged(() => this.UserName);
        }

        /// <inheritdoc/>
        public override void OnLanguageChange(CultureInfo culture)
        {
            base.OnLanguageChange(culture);

            // The base handles the common language change; only the localized name needs a fresh
            // notification here.
            this.RaisePropertyChanged(() => this.Code);
        }
        #endregion

        #region Public Properties

        /// <summary>
        /// PatientProfessionalService Code
        /// </summary>
        public string Code
        {
            get
            {
                // Looks up the localized service name by type id in the full CDM list on every
                // read, so a missing entry or missing text yields an empty string rather than
                // null.
                var tempModel = this.CdmDataHandler.ReadAllPatientProfessionalServices().FirstOrDefault(i => i.UniqueId == this.Binding.TypeUniqueId);
                if (tempModel != null && tempModel.Text != null)
                {
                    // Current follows the active culture, which is why OnLanguageChange raises a
                    // change for this property.
                    return tempModel.Text.Current;
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// Masked Code
        /// </summary>
        public string MaskedCode
        {
            get
            {
                return this.Binding.MaskedCode;
            }
        }

        /// <summary>
        /// Gets Data Enterdate.
        /// </summary>
        public DateTime? LastUpdate
        {
            get
            {
                // DataEnterDate is converted to local time on each read; the value is shown as the
                // last update.
                return this.Binding.DataEnterDate.ToLocalTime();
            }
        }

        /// <summary>
        /// Gets UserName.
        /// </summary>
        public string UserName
        {
            get
            {
                // A record with no creation user shows null instead of throwing.
                return this.Binding.CreationUserIdentifier == null
                           ? null
                           : this.Binding.CreationUserIdentifier.UserName;
            }
        }

        /// <summary>
        /// Note
        /// </summary>
        public virtual NoteDataContract Note
        {
            get
            {
                return this.Binding.Note;
            }
        }

        /// <summary>
        /// Has Note?
        /// </summary>
        public bool HasNote
        {
            get
            {
                // Note is dereferenced through an extension method, so behaviour with a null Note
                // depends on HasActiveNoteDetails.
                return this.Note.HasActiveNoteDetails();
            }
        }

        /// <summary>
        /// Info system from witch data was retrieved.
        /// </summary>
        public InformationSystem System
        {
            get
            {
                return this.Binding.System;
            }
        }

        /// <summary>
        /// Info system from witch data was retrieved.
        /// </summary>
        public string SystemName
        {
            get
            {
                switch (this.System)
                {
                    case InformationSystem.Local:
                        // A local record is labelled local-only when it is excluded from the
                        // register or has no register number; otherwise it is shown as held both
                        // locally and in the register.
                        return this.Binding.DisExcluded || string.IsNullOrEmpty(this.Binding.DisNumber) ? EnumHelper<InformationSystem>.GetLocalizedText(InformationSystem.Local) : Global.LocalAndDisSystem;
                    case InformationSystem.DIS:
                        return EnumHelper<InformationSystem>.GetLocalizedText(InformationSystem.DIS);
                    // Any other system value gives an empty label.
                    default:
                        return string.Empty;
                }
            }
        }

        #endregion

        #region Set Dirty Flags

        /// <summary>
        /// Set Dirty Row
        /// </summary>
        public override void SetDirtyRow()
        {
            // Each column is flagged dirty before its change notification so the grid sees the
            // flag when it redraws.
            this.HandleDirtyFlag(ExtractPropertyName(() => this.Code));
            this.RaisePropertyChanged(() => this.Code);

            this.HandleDirtyFlag(ExtractPropertyName(() => this.MaskedCode));
            this.RaisePropertyChanged(() => this.MaskedCode);
        }
        #endregion

        #region Assign Model

        /// <summary>
        /// Assignment of model
        /// </summary>
        /// <param name="dataContract">
        /// The data contract.
        /// </param>
        public override void AssignDataContext(ref PatientProfessionalServiceDataContract dataContract)
        {
            // Hands back the bound contract itself, so changes the caller makes through it reach
            // this row.
            dataContract = this.Binding;
        }
        #endregion

        #region Public Void Method

        /// <summary>
        /// Shows the patient professional service refresh.
        /// </summary>
        /// <param name="setDirtyRowParameter">
        /// The set dirty row parameter.
        /// </param>
        /// <param name="RefreshDataModelParameter">
        /// The refresh data model parameter.
        /// </param>
        public void PatientDetailProfessionalServiceItemRefresh(bool? setDirtyRowParameter, bool? RefreshDataModelParameter)
        {
            // A null flag is treated the same as false, so each step runs only on an explicit
            // true.
            if (setDirtyRowParameter.HasValue && setDirtyRowParameter.Value)
            {
                this.SetDirtyRow();
            }

            // Runs after SetDirtyRow when both flags are true, so the code columns are refreshed
            // before the update time and user.
            if (RefreshDataModelParameter.HasValue && RefreshDataModelParameter.Value)
            {
                this.RefreshDataModel();
            }
        }

        /// <summary>
        /// Sets the patient professional service item data.
        /// </summary>
        /// <param name="patientProfessionalService">The patient professional service.</param>
        /// <param name="disProfessionalservice">The dis professionalservice.</param>
        public void SetPatientDetailProfessionalServiceItemData(PatientProfessionalServiceDataContract patientProfessionalService, DisPatientProfessionalServiceDataContract disProfessionalservice)
        {
            if (patientProfessionalService != null)
            {
                this.SetCurrentPatientProfessionalService(patientProfessionalService);
            }
            else if (disProfessionalservice != null)
            {
                // The local record wins when both are supplied; the register record is used only
                // when the local one is null, and with both null the current binding stays
                // unchanged.
                this.SetCurrentPatientProfessionalService(disProfessionalservice);
            }
        }

        /// <summary>
        /// Sets the current patient professional service.
        /// </summary>
        /// <param name="patientProfessionalServiceDataContract">The patient professional service data contract.</param>
        public void SetCurrentPatientProfessionalService(PatientProfessionalServiceDataContract patientProfessionalServiceDataContract)
        {
            // Deactivating and flagging Loading while the binding is swapped, with dirty flags
            // cleared first, keeps the new record from being marked dirty; the flags are restored
            // in reverse order afterwards.
            this.Active = false;
            this.Loading = true;
            this.ClearDirtyFlags();
            // Binding is replaced by reference, so later reads of every property go through this
            // contract.
            this.Binding = patientProfessionalServiceDataContract;
            this.Active = true;
            this.Loading = false;
        }

        /// <summary>
        /// Sets the current model.
        /// </summary>
        /// <param name="model">The model.</param>
        public override void SetCurrentModel(PatientProfessionalServiceDataContract model)
        {
            this.SetCurrentPatientProfessionalService(model);
        }
        #endregion

        #region Navigation

        /// <summary>
        /// Checks if supplied request can be handled by this instance
        /// </summary>
        /// <param name="requestType">The request type.</param>
        /// <param name="parameterCollection">The parameter collection.</param>
        /// <returns>The Navigation Result</returns>
        protected override bool IsNavigationTarget(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
        {
            // This row no longer takes part in request-based navigation; any navigation check
            // throws.
            throw new RequestNavigateDeprecatedException(this.GetType(), requestType.ToString());
        }

        /// <summary>
        /// Performs navigation to supplied location.
        /// </summary>
        /// <param name="requestType">The request type.</param>
        /// <param name="parameterCollection">The parameter collection.</param>
        /// <returns>The Navigation Result</returns>
        protected override NavigationResult OnNavigatedTo(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
        {
            // Navigating to this row always throws, for the same reason as IsNavigationTarget.
            throw new RequestNavigateDeprecatedException(this.GetType(), requestType.ToString());
        }
        #endregion
    }
}
