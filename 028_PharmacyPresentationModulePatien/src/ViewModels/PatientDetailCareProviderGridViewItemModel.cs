/*
 * Presents one patient care provider record as a grid row, turning its health professional and
 * establishment into display strings, flags and sort keys. Every property is computed on read from
 * Binding, so nothing is cached and the view only sees new values when RefreshDataModel raises
 * change notifications. A caller hands in the record through SetCurrentModel, which swaps Binding
 * while the row is inactive and loading and fills in a missing establishment. The same refresh
 * runs after a language change and when the row is marked dirty. Region navigation is not a way to
 * reach this row: both navigation overrides throw.
 */
namespace Pharmacy.Presentation.Module.Patient.ViewModels
{
    #region Using Directives

    using System;
    using System.ComponentModel;
    using System.Globalization;
    using System.Linq;

    using Infrastructure.Common.Exception;
    using Infrastructure.DataContract.Enum;
    using Infrastructure.DataContract.Helper;

    using Microsoft.Practices.Prism.Regions;

    using Pharmacy.Presentation.Container.Interface.Patient;
    using Pharmacy.Presentation.Helpers;
    using Pharmacy.Presentation.ViewModel;
    using Pharmacy.Presentation.ViewModelService;
    using Pharmacy.Presentation.ViewModelService.Converter;
    using Pharmacy.Presentation.ViewModelService.Navigation;
    using NavigationResult = Pharmacy.Presentation.ViewModelService.Navigation.NavigationResult;
    using Pharmacy.Presentation.ViewModelService.Persistence;
    using Pharmacy.Presentation.ViewportManager;

    using PatientCareProviderDataContract = Pharmacy.DataContract.Patient.PatientCareProviderDataContract;

    #endregion

    /// <summary>
    /// Provides a ViewModel helper for the PatientDetailCareProviderGridViewItemModel
    /// </summary>
    [TypeConverter ( typeof ( ViewModelConverter<PatientDetailCareProviderGridViewItemModel, IPatientDetailCareProviderGridViewItemModel> ) )]
    public class PatientDetailCareProviderGridViewItemModel : GridViewItemModel<PatientCareProviderDataContract>, IPatientDetailCareProviderGridViewItemModel
    {
        #region Constants & Enumerations

        /// <summary>
        /// Sort key returned by PrimarySortDescription for rows whose provider is the primary
        /// physician.
        /// </summary>
        private const string PrimarySortDescriptionConst = "PrimaryPhysician";

        /// <summary>
        /// Sort key for every other provider; ordinally it compares before the primary key, so the
        /// grid's sort direction decides which group comes first.
        /// </summary>
        private const string OtherSortDescriptionConst = "OtherPhysician";
        
        #endregion

        #region Constructors and Destructor

        /// <summary>
        /// Initializes a new instance of the <see cref ="PatientDetailCareProviderGridViewItemModel" /> class.
        /// </summary>
        public PatientDetailCareProviderGridViewItemModel()
            : base(typeof(PatientDetailCareProviderGridViewItemModel).Name)
        {
        }

        #endregion

        #region Public Methods and Operators

        /// <summary>
        /// Refreshes the data model.
        /// </summary>
        public void Load()
        {
            // Re-raises the property notifications for the already bound record; it does not fetch
            // anything.
            this.RefreshDataModel();
        }

        /// <summary>
        /// Gets the HealthProfessional Name.
        /// </summary>
        /// <value>The HealthProfessional Name.</value>
        public string HealthProfessionalName
        {
            get
            {
                // Trims each part and joins them with one space, so first name " X " and last name
                // "Y " give "X Y".
                return string.Format("{0} {1}", this.Binding.HealthProfessional.FirstName.Trim(), this.Binding.HealthProfessional.LastName.Trim());
            }
        }

        /// <summary>
        ///  Gets the Health Professional license number.
        /// </summary>
        public string HealthProfessionalLicense
        {
            get
            {
                if (string.IsNullOrEmpty(this.Binding.HealthProfessional.ProfessionalLicense))
                {
                    // No license gives an empty string, so the suffix can be appended to the name
                    // unconditionally.
                    return string.Empty;
                }

                // The leading space and parentheses let this be appended directly after the name,
                // e.g. license "L1" gives " (L1)".
                return string.Format(" ({0})", this.Binding.HealthProfessional.ProfessionalLicense);
            }
        }

        /// <summary>
        ///  Gets the health professional specialties.
        /// </summary>
        public string HealthProfessionalSpecialties
        {
            get
            {
                // A null list gives an empty string, while an empty list falls through and also
                // joins to an empty string.
                if (this.Binding.HealthProfessional.Specialties == null)
                {
                    return string.Empty;
                }

                // Each specialty is turned into its localized text before sorting, so the order
                // follows the current language's wording rather than the enum order; e.g.
                // localized texts "B" and "A" come out as "A, B".
                return string.Join(
                    ", ",
                    from row in this.Binding.HealthProfessional.Specialties.Select(row => EnumHelper<Specialty>.GetLocalizedText(row, null))
                    orderby row
                    select row);
            }
        }

        /// <summary>
        ///  Gets the health professional type.
        /// </summary>
        public string HealthProfessionalType
        {
            get
            {
                // Both the type and its description can be absent; either case shows nothing
                // instead of failing.
                if ((this.Binding.HealthProfessional.ProfessionalType == null) || (this.Binding.HealthProfessional.ProfessionalType.Description == null))
                {
                    return string.Empty;
                }

                return this.Binding.HealthProfessional.ProfessionalType.Description.Current;
            }
        }

        /// <summary>
        ///  Gets the establisment phone.
        /// </summary>
        public string EstablishmentPhone
        {
            get
            {
                // A missing establishment, a null number or a zero-length number all show as
                // empty.
                if (this.Binding.Establishment == null
                    || this.Binding.Establishment.PhoneNumber == null
                    || this.Binding.Establishment.PhoneNumber.Length <= 0)
                {
                    return string.Empty;
                }

                return this.Binding.Establishment.PhoneNumber;
            }
        }

        /// <summary>
        ///  Gets the establisment fax.
        /// </summary>
        public string EstablishmentFax
        {
            get
            {
                // Same rule as the phone: missing establishment, null or zero-length fax shows as
                // empty.
                if (this.Binding.Establishment == null
                    || this.Binding.Establishment.FaxNumber == null
                    || this.Binding.Establishment.FaxNumber.Length <= 0)
                {
                    return string.Empty;
                }

                return this.Binding.Establishment.FaxNumber;
            }
        }

        /// <summary>
        /// Gets the establisment address.
        /// </summary>
        public string EstablishmentAddress
        {
            get
            {
                if (this.Binding.Establishment == null)
                {
                    return string.Empty;
                }

                // Without an establishment name, only the address is shown.
                if (string.IsNullOrEmpty(this.Binding.Establishment.Name))
                {
                    return this.Binding.Establishment.DisplayEstablishmentAddress;
                }

                // With both parts present the result is "Name - Address", e.g. name "N" and
                // address "A" give "N - A".
                return string.Format("{0} - {1}", this.Binding.Establishment.Name, this.Binding.Establishment.DisplayEstablishmentAddress);
            }
        }

        /// <summary>
        /// Gets the PrimaryPhysician.
        /// </summary>
        /// <value>The PrimaryPhysician.</value>
        public bool PrimaryPhysician
        {
            get
            {
                return this.Binding.PrimaryPhysician;
            }
        }

        /// <summary>
        /// Maps the boolean PrimaryPhysician flag to one of the two sort-key constants, so the grid
        /// can group or order rows by a string column.
        /// </summary>
        public string PrimarySortDescription
        {
            get
            {
                if (!this.Binding.PrimaryPhysician)
                {
                    return OtherSortDescriptionConst;
                }

                return PrimarySortDescriptionConst;
            }
        }

        public Guid HealthProfessionalUniqueId
        {
            get
            {
                return this.Binding.HealthProfessionalUniqueId;
            }
        }

        public bool HealthProfessionalHasSpeciality
        {
            get
            {
                // True only when the list exists and holds at least one entry.
                return this.Binding.HealthProfessional.Specialties != null && this.Binding.HealthProfessional.Specialties.Any();
            }
        }

        /// <summary>
        /// Gets a value indicating if the HealthProfessional is deleted.
        /// </summary>
        public bool HealthProfessionalIsDeleted
        {
            get
            {
                // Any value in the nullable Deleted field counts as deleted, whatever the value
                // is.
                return this.Binding.HealthProfessional.Deleted.HasValue;
            }
        }

        /// <summary>
        /// Picks the edit tooltip resource according to whether this row is the primary physician.
        /// </summary>
        public string EditTooltip
        {
            get
            {
                if (this.PrimaryPhysician)
                {
                    return Resources.PatientDetailCareProviderGridViewItemModel.EditButtonPrimary_ToolTip;
                }

                return Resources.PatientDetailCareProviderGridViewItemModel.EditButtonOther_ToolTip;
            }
        }

        /// <summary>
        /// Picks the delete tooltip resource by the same primary physician test as the edit
        /// tooltip.
        /// </summary>
        public string DeleteTooltip
        {
            get
            {
                if (this.PrimaryPhysician)
                {
                    return Resources.PatientDetailCareProviderGridViewItemModel.DeleteButtonPrimary_ToolTip;
                }

                return Resources.PatientDetailCareProviderGridViewItemModel.DeleteButtonOther_ToolTip;
            }
        }

        /// <summary>
        /// Refresh the DataModel
        /// </summary>
        public override void RefreshDataModel()
        {
            // Only these eight properties are re-notified; bindings to the other computed
            // properties are not refreshed by this call.
            this.RaisePropertyChanged(() => this.EstablishmentAddress);
            this.RaisePropertyChanged(() => this.EstablishmentFax);
            this.RaisePropertyChanged(() => this.EstablishmentPhone);
            this.RaisePropertyChanged(() => this.HealthProfessionalName);
            this.RaisePropertyChanged(() => this.HealthProfessionalLicense);
            this.RaisePropertyChanged(() => this.PrimaryPhysician);
            this.RaisePropertyChanged(() => this.PrimarySortDescription);
            this.RaisePropertyChanged(() => this.HealthProfessionalSpecialties);
        }

        /// <summary>
        /// Called when language is changed.
        /// </summary>
        /// <param name="culture">
        /// The new language
        /// </param>
        public override void OnLanguageChange(CultureInfo culture)
        {
            // The specialties text is localized, so the refresh after the base handling makes it
            // re-read in the new language.
            base.OnLanguageChange(culture);

            this.RefreshDataModel();
        }

        /// <summary>
        /// Set the dirty row flag to true and perform the command.
        /// </summary>
        public override void SetDirtyRow()
        {
            // Notifications are raised first so the view reads current values, then only
            // PrimaryPhysician and EstablishmentAddress are flagged as dirty.
            this.RefreshDataModel();
            this.HandleDirtyFlag(this.ExtractPropertyName(() => this.PrimaryPhysician));
            this.HandleDirtyFlag(this.ExtractPropertyName(() => this.EstablishmentAddress));
        }

        /// <summary>
        /// Assign the current data to the specified valude
        /// </summary>
        /// <param name="dataContract">
        /// PatientCareProviderDataContract dataContract
        /// </param>
        public override void AssignDataContext(ref PatientCareProviderDataContract dataContract)
        {
            // Hands back the bound contract reference itself, so changes made through it reach
            // this row's Binding.
            dataContract = this.Binding;
        }

        #endregion

        #region Methods
        /// <summary>
        /// Set the Current PatientCarePhysician item
        /// </summary>
        /// <param name="patientCareProviderDataContract">
        /// The patientCareProvider.
        /// </param>
        private void SetCurrentPatientCareProviderItem(PatientCareProviderDataContract patientCareProviderDataContract)
        {
            // The row is made inactive and loading, and dirty flags are cleared, so that setting
            // Binding is treated as loading data rather than as a user edit.
            this.Active = false;

            this.Loading = true;
            this.ClearDirtyFlags();

            this.Binding = patientCareProviderDataContract;
            // A null model is accepted and leaves Binding null; only a non-null model lacking an
            // establishment gets one.
            if (this.Binding != null && this.Binding.Establishment == null)
            {
                // The derived establishment is written into the passed contract itself, so the
                // caller's object gains it too.
                this.Binding.Establishment = EstablishmentHelper.GetEstablishmentFromHealthProfessionnal(this.Binding.HealthProfessional);
            }

            // Turns the row active again only after Binding and its establishment are in place.
            this.Active = true;
            this.Loading = false;
        }

        /// <summary>
        /// Set the CurrentModel
        /// </summary>
        /// <param name="model">
        /// The patient care provider item
        /// </param>
        public override void SetCurrentModel(PatientCareProviderDataContract model)
        {
            // Entry point for callers setting the row's record; all the work happens in
            // SetCurrentPatientCareProviderItem.
            this.SetCurrentPatientCareProviderItem(model);
        }

        /// <summary>
        /// Not supported.
        /// </summary>
        /// <param name="requestType">Request Type to analyze</param>
        /// <param name="parameterCollection">Parameters of the request</param>
        /// <returns>boolean is the navigation is target to this object for the specific ViewModel</returns>
        protected override bool IsNavigationTarget(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
        {
            // Rows get their record through SetCurrentModel, so any attempt to find this view
            // model as a navigation target raises this exception.
            throw new RequestNavigateDeprecatedException(this.GetType(), requestType.ToString());
        }

        /// <summary>
        /// Not supported.
        /// </summary>
        /// <param name="requestType">Request Type to analyze</param>
        /// <param name="parameterCollection">Parameters of the request</param>
        /// <returns>navigation result</returns>
        protected override NavigationResult OnNavigatedTo(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
        {
            // Navigating to this view model is rejected the same way, with the request type
            // carried in the exception.
            throw new RequestNavigateDeprecatedException(this.GetType(), requestType.ToString());
        }

        #endregion
    }
}
