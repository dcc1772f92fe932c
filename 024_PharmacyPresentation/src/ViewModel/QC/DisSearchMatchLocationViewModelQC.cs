/*
 * Drives a screen that searches a provincial DIS registry for a pharmacy location and then either
 * links the chosen location to this workstation's establishment (save mode) or returns it to a
 * caller (selection mode). The constructor starts callback-based reads for establishment types
 * and, outside selection mode, the workstation and then its tenant; these callbacks prefill the
 * search fields and the establishment type. A search sends the name, type and license to the
 * controller and pushes the results into a lazily created location grid. Picking a grid row raises
 * an event that fetches the location detail into the read-only fields. Save and Select act on the
 * grid's current item, and their enabled state is refreshed after every search or row change.
 */
using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.DIS;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Formatter;
using Infrastructure.DataContract.Helper;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Regions;
using Unity;
using Pharmacy.DataContract;
using Pharmacy.DataContract.DIS;
using Pharmacy.Presentation.Composite;
using Pharmacy.Presentation.Controller;
using Pharmacy.Presentation.Context;
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.Presentation.ViewModel.Interface;
using Pharmacy.Presentation.ViewModel.Interface.QC;
using Pharmacy.Presentation.ViewModelService;
using Pharmacy.Presentation.ViewModelService.Navigation;
using Pharmacy.Presentation.ViewportManager;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;


namespace Pharmacy.Presentation.ViewModel.QC
{
    public class DisSearchMatchLocationViewModelQC : CompositeViewModel, IDisSearchMatchLocationViewModelQC
    {
        #region Private Members
        /// <summary>
        /// Factory for the controller; every DIS, workstation and establishment call goes through
        /// it.
        /// </summary>
        private readonly Func<IDisSearchMatchLocationController> _disSearchMatchLocationController;

        /// <summary>
        /// Codeset entries used to narrow the full establishment type list; their ReferenceUniqueId
        /// values are matched against establishment type UniqueIds.
        /// </summary>
        private List<CodesetDataContract> _establishmentTypeListFilter;

        /// <summary>
        /// Set only from the constructor parameter; receives the last loaded location detail when
        /// Select runs.
        /// </summary>
        private Action<DisServiceLocationDetailResponseDataContract> SelectCallbackAction;

        private bool _isSelectionMode;
        private List<EstablishmentTypeDataContract> _establishmentTypes;

        /// <summary>
        /// Guards LocationGrid so the selection event subscription is made once, on first access.
        /// </summary>
        private bool _locationGridSubscribed;
        private readonly Lazy<IDisLocationViewModel> _locationGrid;
        private EstablishmentTypeDataContract _selectedEstablishmentType;
        private string _searchedLocationName;
        private string _searchedLocationNumber;
        /// <summary>
        /// Last detail loaded from the DIS for the picked grid row; this is what Select hands back,
        /// and it is null after a clear or a failed lookup.
        /// </summary>
        private DisServiceLocationDetailResponseDataContract _locationDetail;
        private string _locationDetailName;
        private string _locationDetailLicense;
        private string _locationDetailAddress;
        private string _locationDetailPhone;
        private string _locationDetailResponsible;
        private StringDataContract _locationDetailLdsidCodeDescription;
        private string _disErrorMessage;
        private bool _hasMatchEhrPharmacyAccess;
        #endregion
        #region Commands
        public DelegateCommand DisLocationSearchCommand { get; private set; }

        public DelegateCommand CancelCommand { get; private set; }

        /// <summary>
        /// The save command.
        /// </summary>
        public DelegateCommand SaveCommand { get; private set; }

        /// <summary>
        /// The select command.
        /// </summary>
        public DelegateCommand SelectCommand { get; private set; }

        #endregion

        #region Events
        public event Action CloseAction;
        #endregion
        #region Constructor

        protected IDisSearchMatchLocationController DisSearchMatchLocationController
        {
            // Invokes the factory on every access, so which instance each call gets is up to that
            // factory.
            get { return _disSearchMatchLocationController(); }
        }

        private bool _showTooManyMatchWarning = true;

        public DisSearchMatchLocationViewModelQC(
            Func<IDisSearchMatchLocationController> disSearchMatchLocationController,
            DisSearchMatchLocationParameterDataContract disSearchMatchLocationParameter)
            : base()
        {
            _disSearchMatchLocationController = disSearchMatchLocationController;
            _locationGrid = GetViewModelFactory<IDisLocationViewModel>();

            // With no parameter, selection mode stays false and no callback is kept, so the screen
            // acts in save mode.
            if (disSearchMatchLocationParameter != null)
            {
                IsSelectionMode = disSearchMatchLocationParameter.SelectionMode;
                SelectCallbackAction = disSearchMatchLocationParameter.SelectCallbackAction;
            }

            // Asks for the establishment type codeset of the active province's DIS third party;
            // the LoadEstablishmentType overload passed here is the one whose parameter matches
            // the controller's callback type.
            DisSearchMatchLocationController.ReadProvinceEstablishmentType(
               new ReadCodesetFromReferenceDataContract() { ThirdPartyUniqueId = Pharmacy.Common.Helper.DisHelper.GetDisThirdPartyUniqueId(ViewModelFactory.ApplicationContext.ActiveProvince), CodeSystem = "EstablishmentTypeCode" },
               LoadEstablishmentType);

            // The workstation and tenant are read only in save mode; without them
            // CanExecuteSaveCommand stays false, which does not matter here because Save is hidden
            // in selection mode.
            if (!IsSelectionMode)
            {
                DisSearchMatchLocationController.ReadWorkStation(new DataContractBase(Guid.Parse(ConfigurationHelper.GetWorkstationUid())), LoadWorkStation);
            }

            DisLocationSearchCommand = new DelegateCommand(ExecuteDisLocationSearch);
            SaveCommand = new DelegateCommand(ExecuteSaveCommand, CanExecuteSaveCommand);
            SelectCommand = new DelegateCommand(ExecuteSelectCommand, CanExecuteSelectCommand);
            _locationGridSubscribed = false;
            // Writes the field directly, so no change notification is raised while constructing.
            _showTooManyMatchWarning = false;
            // Together with IsSelectionMode this decides IsSaveButtonVisible, and the setter
            // re-notifies that property.
            HasMatchEhrPharmacyAccess = ViewModelFactory.UserContextManager.HasCurrentUserRoleAccess(RoleAccessCyvivex.MatchEhrPharmacy);
        }
        #endregion
        #region Private Methods

        /// <summary>
        /// Gets the workstation.
        /// </summary>
        public WorkStationDataContract WorkStation { get; private set; }

        /// <summary>
        /// Loads the workstation.
        /// </summary>
        public void LoadWorkStation(WorkStationDataContract workStationDataContract)
        {
            WorkStation = workStationDataContract;
            RaisePropertyChanged(() => WorkStation);
            // The address text depends on the tenant too; it stays empty until
            // LoadWorkStationTenant fills the tenant.
            RaisePropertyChanged(() => EstablishmentNameAndAddress);

            // Prefills the search with the configured pharmacy name and its RAMQ license, so a
            // search can be run right away.
            SearchedLocationName = ViewModelFactory.ApplicationContext.GetConfiguration<string>(ConfigurationProperty.PharmacyName);
            SearchedLocationNumber = GetDefaultLocationNumber();

            // The tenant read is chained here, so the tenant always arrives after the workstation.
            DisSearchMatchLocationController.ReadWorkStationTenant(new DataContractBase(Guid.Parse(ConfigurationHelper.GetWorkstationUid())), LoadWorkStationTenant);
        }

        /// <summary>
        /// Gets the workstation tenant
        /// </summary>
        public TenantDataContract WorkStationTenant { get; private set; }

        /// <summary>
        /// Loads the workstation tenant
        /// </summary>
        public void LoadWorkStationTenant(TenantDataContract tenantDataContract)
        {
            WorkStationTenant = tenantDataContract;

            RaisePropertyChanged(() => WorkStationTenant);
            RaisePropertyChanged(() => WorkStation);
            RaisePropertyChanged(() => EstablishmentNameAndAddress);

            // The type can only be preselected if the establishment type list has already arrived;
            // otherwise the combo keeps whatever is selected.
            if (EstablishmentTypes != null && WorkStationTenant != null && WorkStationTenant.Establishment != null)
            {
                SelectedEstablishmentType = EstablishmentTypes.FirstOrDefault(s => s.UniqueId == WorkStationTenant.Establishment.EstablishmentType.UniqueId);
            }
        }

        /// <summary>
        /// Gets the default location number from third party configuration
        /// </summary>
        private string GetDefaultLocationNumber()
        {
            // Synchronous read; a missing configuration leaves the license search field null
            // rather than failing.
            TenantThirdPartyConfigurationDataContract tenThirdPartyConfig = DisSearchMatchLocationController.ReadTenantThirdPartyConfiguration(ConstantUniqueIds.RamqThirdPartyUniqueId);
            if (tenThirdPartyConfig == null)
            {
                return null;
            }
            return tenThirdPartyConfig.PharmacyLicense;
        }

        /// <summary>
        /// Gets a value indicating if it's in selection mode.
        /// </summary>
        public bool IsSelectionMode
        {
            get { return _isSelectionMode; }
            set
            {
                _isSelectionMode = value;
                RaisePropertyChanged(() => IsSelectionMode);
                // The save button visibility is derived from this flag, so it must be re-notified
                // with it.
                RaisePropertyChanged(() => IsSaveButtonVisible);
            }
        }

        /// <summary>
        /// Gets the Establishment types.
        /// </summary>
        public List<EstablishmentTypeDataContract> EstablishmentTypes
        {
            get { return _establishmentTypes; }
            private set { _establishmentTypes = value; }
        }

        /// <summary>
        /// Loads the Establishment types.
        /// </summary>
        /// <param name="establishmentTypes">The Establishment types.</param>
        public void LoadEstablishmentType(List<EstablishmentTypeDataContract> establishmentTypes)
        {
            if (_establishmentTypeListFilter != null)
            {
                // Walks backwards so RemoveAt does not shift the items still to be checked.
                // Example: [A, B, C] with filter entries referencing A and C leaves [A, C]. The
                // passed list is changed in place.
                for (int i = establishmentTypes.Count - 1; i >= 0; i--)
                {
                    if (!_establishmentTypeListFilter.Any(p => p.ReferenceUniqueId == establishmentTypes[i].UniqueId))
                    {
                        establishmentTypes.RemoveAt(i);
                    }
                }
            }
            EstablishmentTypes = establishmentTypes;
            RaisePropertyChanged(() => EstablishmentTypes);
        }

        /// <summary>
        /// Receives the codeset list, starts the read of all establishment types, and keeps the
        /// codesets as the filter for the list overload above.
        /// </summary>
        public void LoadEstablishmentType(List<CodesetDataContract> establishmentTypes)
        {
            DisSearchMatchLocationController.ReadAllEstablishmentType(null, LoadEstablishmentType);
            _establishmentTypeListFilter = establishmentTypes;
        }

        public void LoadEstablishmentType(EstablishmentTypeDataContract establishmentType)
        {
            SelectedEstablishmentType = establishmentType;
        }

        public string EstablishmentNameAndAddress
        {
            get
            {
                // A tenant establishment without a name yields an empty string even when other
                // address parts exist.
                if (WorkStationTenant == null || WorkStationTenant.Establishment == null || string.IsNullOrEmpty(WorkStationTenant.Establishment.Name))
                {
                    return string.Empty;
                }

                // The first line is the configured pharmacy name, not the establishment's own
                // name.
                string pharmacyName = ViewModelFactory.ApplicationContext.GetConfiguration<string>(ConfigurationProperty.PharmacyName);
                string pharmacyAddress = pharmacyName;

                if (!string.IsNullOrEmpty(WorkStationTenant.Establishment.Address))
                {
                    pharmacyAddress += Environment.NewLine + WorkStationTenant.Establishment.Address;
                }

                if (!string.IsNullOrEmpty(WorkStationTenant.Establishment.City))
                {
                    pharmacyAddress += Environment.NewLine + WorkStationTenant.Establishment.City;
                }

                if (WorkStationTenant.Establishment.Province != null)
                {
                    pharmacyAddress += ", " + WorkStationTenant.Establishment.Province.ToString();
                }

                if (!string.IsNullOrEmpty(WorkStationTenant.Establishment.PostalCode))
                {
                    // Canada Post formatting for postal code
                    pharmacyAddress += ", " + Regex.Replace(WorkStationTenant.Establishment.PostalCode, @"(\w{3})(\w{3})", "$1 $2");
                }

                if (!string.IsNullOrEmpty(WorkStationTenant.Establishment.PhoneNumber))
                {
                    // Ten digits are first shaped as (514) 555-1234 and then passed to the shared
                    // formatter; other lengths reach the formatter unchanged.
                    pharmacyAddress += Environment.NewLine + PhoneNumberFormatter.GetFormattedPhoneNumber(Regex.Replace(WorkStationTenant.Establishment.PhoneNumber, @"(\d{3})(\d{3})(\d{4})", "($1) $2-$3"));
                }

                return pharmacyAddress;
            }
        }

        /// <summary>
        /// Gets the set location grid.
        /// </summary>
        public virtual IDisLocationViewModel LocationGrid
        {
            get
            {
                // The first access creates the grid view model and subscribes to its selection
                // event. CanExecute checks read this property too, so the subscription may happen
                // there first.
                if (!_locationGridSubscribed)
                {
                    _locationGridSubscribed = true;
                    var setLocationGrid = _locationGrid.Value;
                    Subscribe<DisLocationSelectionEvent>(setLocationGrid, LocationSelectionEvent);
                }
                return _locationGrid.Value;
            }
        }

        /// <summary>
        /// Gets or sets the selected establishment type
        /// </summary>
        public virtual EstablishmentTypeDataContract SelectedEstablishmentType
        {
            get { return _selectedEstablishmentType; }
            set
            {
                _selectedEstablishmentType = value;
                RaisePropertyChanged(() => SelectedEstablishmentType);
            }
        }

        /// <summary>
        /// Gets or sets the selected establishment name
        /// </summary>
        public string SearchedLocationName
        {
            get { return _searchedLocationName; }
            set
            {
                _searchedLocationName = value;
                RaisePropertyChanged(() => SearchedLocationName);
            }
        }

        /// <summary>
        /// Gets or sets the selected establishment number (LDS)
        /// </summary>
        public string SearchedLocationNumber
        {
            get { return _searchedLocationNumber; }
            set
            {
                _searchedLocationNumber = value;
                RaisePropertyChanged(() => SearchedLocationNumber);
            }
        }

        public string LocationDetailName
        {
            get { return _locationDetailName; }
            set
            {
                _locationDetailName = value;
                RaisePropertyChanged(() => LocationDetailName);
            }
        }
        public string LocationDetailLicense
        {
            get { return _locationDetailLicense; }
            set
            {
                _locationDetailLicense = value;
                RaisePropertyChanged(() => LocationDetailLicense);
            }
        }
        public string LocationDetailAddress
        {
            get { return _locationDetailAddress; }
            set
            {
                _locationDetailAddress = value;
                RaisePropertyChanged(() => LocationDetailAddress);
            }
        }
        public string LocationDetailPhone
        {
            get { return _locationDetailPhone; }
            set
            {
                _locationDetailPhone = value;
                RaisePropertyChanged(() => LocationDetailPhone);
            }
        }
        public string LocationDetailResponsible
        {
            get { return _locationDetailResponsible; }
            set
            {
                _locationDetailResponsible = value;
                RaisePropertyChanged(() => LocationDetailResponsible);
            }
        }
        public StringDataContract LocationDetailLdsidCodeDescription
        {
            get { return _locationDetailLdsidCodeDescription; }
            set
            {
                _locationDetailLdsidCodeDescription = value;
                // Bindings read the derived LocationDetailLdsidCode string, so that is the name
                // notified; nothing is raised for this property itself.
                RaisePropertyChanged(() => LocationDetailLdsidCode);
            }
        }

        public string LocationDetailLdsidCode
        {
            get
            {
                // Gives an empty string when no code description is loaded, so the binding never
                // gets null.
                if (LocationDetailLdsidCodeDescription == null)
                    return "";
                // Current is the displayed text of the StringDataContract.
                return LocationDetailLdsidCodeDescription.Current;
            }
        }

        public virtual string DisErrorMessage
        {
            get { return _disErrorMessage; }
            set
            {
                _disErrorMessage = value;
                RaisePropertyChanged(() => DisErrorMessage);
            }
        }

        /// <summary>
        /// Return boolean whether too many match location warning should be shown or not
        /// </summary>
        public bool ShowTooManyMatchWarning
        {
            get { return _showTooManyMatchWarning; }
            protected set
            {
                _showTooManyMatchWarning = value;
                RaisePropertyChanged(() => ShowTooManyMatchWarning);
            }
        }

        public bool HasMatchEhrPharmacyAccess
        {
            get
            {
                return _hasMatchEhrPharmacyAccess;
            }
            private set
            {
                _hasMatchEhrPharmacyAccess = value;
                RaisePropertyChanged(() => HasMatchEhrPharmacyAccess);
                RaisePropertyChanged(() => IsSaveButtonVisible);
            }
        }

        public bool IsSaveButtonVisible
        {
            get
            {
                // Save is shown only in save mode and only for users with the match EHR pharmacy
                // role.
                return !IsSelectionMode && HasMatchEhrPharmacyAccess;
            }
        }

        public void ExecuteDisLocationSearchDetails()
        {
        }

        /// <summary>
        /// Executes the loading of location detail information 
        /// </summary>
        /// <param name="locationDetail"></param>
        private void LoadLocationDetail(DisServiceLocationDetailResponseDataContract locationDetail)
        {
            LocationDetailName = locationDetail.LocationName;
            LocationDetailAddress = locationDetail.Address;
            // Each += goes through the setter and raises a change. Example: address 123 Main, city
            // Laval and postal code H7N 1A1 give 123 Main, a line break, then Laval, H7N 1A1.
            LocationDetailAddress += (!string.IsNullOrEmpty(locationDetail.City) ? Environment.NewLine + locationDetail.City : string.Empty);
            LocationDetailAddress += (!string.IsNullOrEmpty(locationDetail.PostalCode) ? ", " + locationDetail.PostalCode : string.Empty);

            LocationDetailLdsidCodeDescription = locationDetail.LocationCodeDescription;
            // With an assign name the license reads as name : LdsId, otherwise as the bare LdsId.
            if (!string.IsNullOrEmpty(locationDetail.LdsAssignName))
            {
                LocationDetailLicense = locationDetail.LdsAssignName + " : " + locationDetail.LdsId;
            }
            else
            {
                LocationDetailLicense = locationDetail.LdsId;
            }

            LocationDetailPhone = PhoneNumberFormatter.GetFormattedPhoneNumber(locationDetail.PhoneNumber);
            LocationDetailResponsible = locationDetail.ResponsableName;

            // Stored last, after the display fields are filled; Select hands this object to the
            // callback.
            _locationDetail = locationDetail;
        }

        private void ClearPrescriberReadOnlyFields()
        {
            // Backing fields are written directly and one notification follows for all of them.
            _locationDetailName = string.Empty;
            _locationDetailAddress = string.Empty;
            _locationDetailLdsidCodeDescription = null;
            _locationDetailLicense = string.Empty;
            _locationDetailPhone = string.Empty;
            _locationDetailResponsible = string.Empty;
            _locationDetail = null;
            ShowTooManyMatchWarning = false;
            // An empty property name tells WPF bindings that every property changed, so all the
            // cleared fields refresh at once.
            RaisePropertyChanged(string.Empty);
            // The current grid item may have changed, so both command states are re-evaluated.
            SaveCommand.RaiseCanExecuteChanged();
            SelectCommand.RaiseCanExecuteChanged();
        }

        public void ExecuteDisLocationSearch()
        {
            // Clears the previous detail so Select cannot return a location from an earlier
            // search.
            ClearPrescriberReadOnlyFields();
            RaisePropertyChanged(() => LocationGrid);
            ShowTooManyMatchWarning = false;

            List<DisServiceLocationSummaryDataContract> locationList = DisSearchMatchLocationController.SearchEstablishmentInDis(
                new DisSearchMatchLocationDataContract
                 {
                     Name = SearchedLocationName,
                     EstablishmentTypeUniqueId = SelectedEstablishmentType != null ? SelectedEstablishmentType.UniqueId : Guid.Empty,
                     License = SearchedLocationNumber,
                     Credential = ViewModelFactory.ApplicationContext.ActiveDisCredential,
                     ResponsiblePharmacistId = ViewModelFactory.ApplicationContext.PharmacystResponsible.Pharmacyst
                 }, ref _disErrorMessage);

            if (locationList != null)
            {
                // Sends the results to the grid as an array under the parameter key the grid
                // reads; when the list is null the grid is not navigated.
                RequestNavigate(LocationGrid, NavigationRequestType.Navigate, new ViewParameterCollection() { { "AssingBinding", locationList.ToArray() } });
                // A non-empty message alongside results is shown as the too-many-matches warning.
                ShowTooManyMatchWarning = !string.IsNullOrEmpty(_disErrorMessage);
            }

            SaveCommand.RaiseCanExecuteChanged();
            SelectCommand.RaiseCanExecuteChanged();
            RaisePropertyChanged(() => LocationGrid);
            RaisePropertyChanged(() => DisErrorMessage);
        }

        private bool CanExecuteSaveCommand()
        {
            // Needs the workstation and tenant from the constructor's reads and a current grid
            // row; LocationGrid is created here on first call if it does not exist yet.
            return WorkStation != null && WorkStationTenant != null && WorkStationTenant.Establishment != null && LocationGrid.CurrentItem != null;
        }

        public void ExecuteSaveCommand()
        {
            try
            {
                DisErrorMessage = null;
                ShowTooManyMatchWarning = false;

                // Update the information of the pharmacy.
                DisLocationGridViewItemModel selectedGridItem = (DisLocationGridViewItemModel)LocationGrid.CurrentItem;
                // The establishment link is only rebuilt when the tenant has an establishment; the
                // third-party configuration call below runs in both cases.
                if (WorkStationTenant != null && WorkStationTenant.Establishment != null)
                {
                    // Delete existing ThirdParty before associate a new one with a license.
                    if (WorkStationTenant.Establishment.EstablishmentThirdParty == null)
                    {
                        // Loads the link for the active province when it is not already in memory,
                        // so an existing link can be found and deleted.
                        WorkStationTenant.Establishment.EstablishmentThirdParty = DisSearchMatchLocationController.ReadEstablishmentThirdParty(WorkStationTenant.Establishment, ViewModelFactory.ApplicationContext.ActiveProvince);
                    }
                    if (WorkStationTenant.Establishment.EstablishmentThirdParty != null)
                    {
                        DisSearchMatchLocationController.DeleteEstablishmentThirdParty(WorkStationTenant.Establishment);
                    }
                    // Update the pharmacy with info of the select pharmacy.
                    if (WorkStationTenant.Establishment.EstablishmentThirdParty == null)
                    {
                        WorkStationTenant.Establishment.EstablishmentThirdParty = new EstablishmentThirdPartyDataContract()
                        {
                            Address = selectedGridItem.Binding.Address,
                            City = selectedGridItem.Binding.City,
                            EstablishmentType = selectedGridItem.Binding.EstablishmentTypeCode,
                            PostalCode = selectedGridItem.Binding.PostalCode,
                            License = selectedGridItem.Binding.FacilityId,
                            Name = selectedGridItem.Binding.Name,
                            Province = EnumHelper.GetLocalizedText(EnumCanadaProvince.Quebec),
                            Country = HardcodedCollections.CountryCanada.Name.Current,
                            ThirdPartyUniqueId = Pharmacy.Common.Helper.DisHelper.GetDisThirdPartyUniqueId(EnumCanadaProvince.Quebec),
                        };
                        DisSearchMatchLocationController.UpdateEstablishment(WorkStationTenant.Establishment);
                    }
                }
                // The grid row's NIU becomes the provider id stored in the tenant's third-party
                // configuration.
                string providerId = selectedGridItem.NIU;
                DisSearchMatchLocationController.CreateOfUpdateEstablishmentThirdPartyConfiguration(WorkStationTenant, providerId);
            }
            catch
            {
                // A dis error has already been included in error message. Just display Match failed message.
                DisErrorMessage = Resources.DisSearchMatchLocationViewModelQC.MatchFailedMessage;
                // Reuses the warning flag so the match failed text is displayed.
                ShowTooManyMatchWarning = true;
            }
        }

        private bool CanExecuteSelectCommand()
        {
            // Enabled by the grid's current row alone, so Select can run while the detail lookup
            // has left _locationDetail null.
            return LocationGrid.CurrentItem != null;
        }

        public void ExecuteSelectCommand()
        {
            if (SelectCallbackAction != null)
            {
                // The callback receives the loaded detail, which may be null when no detail was
                // loaded for the current row.
                SelectCallbackAction(_locationDetail);
            }
            if (this.CloseAction != null)
            {
                // Closing comes after the callback, so the caller has the location before the view
                // goes away.
                CloseAction();
            }
        }

        /// <summary>
        /// Handler for row selection in the grid; it looks up the full detail for the row's
        /// FacilityId using the active DIS credential and responsible pharmacist.
        /// </summary>
        private void LocationSelectionEvent(DisLocationSelectionEvent data)
        {
            // A null argument skips the lookup and leaves the current detail as it is.
            if (data.Argument != null)
            {
                DisServiceLocationDetailResponseDataContract detail =
                DisSearchMatchLocationController.GetServiceLocationDetailInDis(new DisSearchMatchLocationDetailDataContract()
                {
                    LocationId = data.Argument.FacilityId,
                    Credential = ViewModelFactory.ApplicationContext.ActiveDisCredential,
                    ResponsiblePharmacistId = ViewModelFactory.ApplicationContext.PharmacystResponsible.Pharmacyst
                });

                if (detail != null)
                {
                    // When the detail lookup returns null, the displayed fields keep the previously
                    // shown location, but the kept detail is cleared.
                    LoadLocationDetail(detail);
                }
                else
                {
                    _locationDetail = null;
                }
            }

            // Runs whether or not a lookup happened, because the grid's current item drives both
            // CanExecute checks.
            SaveCommand.RaiseCanExecuteChanged();
            SelectCommand.RaiseCanExecuteChanged();
        }
        #endregion
    }
}
