/*
 * Keeps the advanced options for printing receipts for a patient group batch and converts them to
 * and from PrintReceiptAdvancedOptionParametersDataContract.
 * SetGroupBatchReceiptAdvancedOptionsParametersData turns Active off, sets Loading, clears dirty
 * flags and calls Load. Load copies every field from a contract marked as a modification, or else
 * applies defaults with the previous calendar month as the date range.
 * RefreshGroupGetReceiptAdvancedOptionsParameters writes the same fields back into a new contract.
 * The default print format comes from the group advanced receipt configuration, mandatory-info
 * changes are published as a group event, and navigation requests into this view model throw.
 */
using System;
using System.Linq;
using System.ComponentModel;
using Pharmacy.Presentation.ViewModel;
using Pharmacy.DataContract.Printing;
using Pharmacy.Presentation.ViewportManager;
using Pharmacy.DataContract.Prescription;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Container.Event.Groups;
using Pharmacy.Presentation.Container.Interface;
using Pharmacy.Presentation.ViewModel.Interface;
using Pharmacy.Presentation.ViewModelService;
using Pharmacy.Presentation.ViewModelService.Converter;
using Pharmacy.Presentation.ViewModelService.Navigation;
using NavigationResult = Pharmacy.Presentation.ViewModelService.Navigation.NavigationResult;
using Infrastructure.WPF.ViewModelService;
using Pharmacy.Presentation.PrismEvent;
using Infrastructure.WPF.ViewModelService.DirtyFlag;
using Infrastructure.WPF.ViewModelService.Validation;
using Microsoft.Practices.Prism.Regions;
using Infrastructure.Common.Exception;
using Infrastructure.DataContract.Enum;
using System.Globalization;
using Pharmacy.Presentation.Module.Prescription.ViewModels.Resources;

namespace Pharmacy.Presentation.Module.Prescription.ViewModels
{
    [TypeConverter(typeof(ViewModelConverter<GroupBatchReceiptAdvancedOptionsParametersViewModel, IGroupBatchReceiptAdvancedOptionsParametersViewModel>))]
    public class GroupBatchReceiptAdvancedOptionsParametersViewModel : PrintReceiptAdvancedOptionParametersBaseViewModel, IGroupBatchReceiptAdvancedOptionsParametersViewModel
    {
        #region Constructor

        public GroupBatchReceiptAdvancedOptionsParametersViewModel()
        {

        }

        protected override PrintFormat GetPrintFormatDefaultValue()
        {
            // Replaces the base default with the configured group advanced receipt format, read
            // from the application context each time it is asked for.
            return this.ViewModelFactory.ApplicationContext.GetConfiguration<PrintFormat>(ConfigurationProperty.PrintingFormatAdvancedReceiptGroup);
        }

        public override void OnLanguageChange(CultureInfo culture)
        {
            // Call base to perform normal culture processing
            base.OnLanguageChange(culture);
            // MessageTextBoxInfoMessage is read from resources on every get and has no setter, so
            // a change notification is needed for bindings to pick up the new language.
            this.RaisePropertyChanged(() => MessageTextBoxInfoMessage);
        }
        #endregion

        #region Methods

        /// <summary>
        /// Method reponsible to add the select parameters of the view model.
        /// </summary>
        /// <param name="parameters">selected parameters.</param>
        public void Load(PrintReceiptAdvancedOptionParametersDataContract parameters)
        {
            // Only a non-null contract with IsModification set is copied; a null contract or one
            // without that flag gets defaults.
            if (parameters != null && parameters.IsModification)
            {
                // Every field written by RefreshGroupGetReceiptAdvancedOptionsParameters is
                // restored here, so when a field is added both methods must change together.
                this.PrintFormatSelection = parameters.PrintFormat;

                this.PrintProductDetailsSelection = parameters.PrintProductDetails;

                this.WithOtc = parameters.WithOtc;
                this.Summary = parameters.Summary;

                this.StartDate = parameters.StartDate;
                this.EndDate = parameters.EndDate;

                this.IncludeRxFullyCoveredByInsurance = parameters.IncludeRxFullyCoveredByInsurance;
                this.IncludeRxCoveredByPaperClaim = parameters.IncludeRxCoveredByPaperClaim;
                this.IncludeClinicalServices = parameters.IncludeClinicalServices;
                this.IncludeAdministrativeServices = parameters.IncludeAdministrativeServices;

                this.CustomMessage = parameters.CustomMessage;
                this.NumberOfCopies = parameters.NumberOfCopies;
            }
            else
            {
                SetDefaultValues();
                // The default range is the whole previous calendar month. In month 3,
                // firstOfCurrentMonth is day 1 of month 3, StartDate becomes day 1 of month 2, and
                // EndDate is the day before firstOfCurrentMonth, the last day of month 2. In month
                // 1, AddMonths(-1) rolls back to month 12 of the year before.
                DateTime firstOfCurrentMonth = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
                this.StartDate = firstOfCurrentMonth.AddMonths(-1);
                this.EndDate = firstOfCurrentMonth.AddDays(-1);

                // Summary is forced off after SetDefaultValues, overriding any value the defaults
                // gave it.
                this.Summary = false;

            }
        }

        #endregion

        #region ViewModel Properties

        public void SetGroupBatchReceiptAdvancedOptionsParametersData(PrintReceiptAdvancedOptionParametersDataContract dataContract)
        {
            // Load does not touch Active or Loading itself, so this wrapper turns Active off and
            // Loading on, clears dirty flags, loads, and then sets both back.
            this.Active = false;
            this.Loading = true;
            this.ClearDirtyFlags();
            this.Load(dataContract);
            this.Active = true;
            this.Loading = false;
        }

        public PrintReceiptAdvancedOptionParametersDataContract RefreshGroupGetReceiptAdvancedOptionsParameters()
        {
            // IsModification is left unset here; Load copies these values back only when the
            // caller marks the contract as a modification.
            PrintReceiptAdvancedOptionParametersDataContract parameters =  new PrintReceiptAdvancedOptionParametersDataContract()
            { 
                StartDate = this.StartDate,
                EndDate = this.EndDate,
                WithOtc = this.WithOtc,
                Summary = this.Summary,
                PrintFormat = this.PrintFormatSelection,
                IncludeRxFullyCoveredByInsurance = this.IncludeRxFullyCoveredByInsurance,
                IncludeRxCoveredByPaperClaim = this.IncludeRxCoveredByPaperClaim,
                IncludeClinicalServices = this.IncludeClinicalServices,
                IncludeAdministrativeServices = this.IncludeAdministrativeServices,
                PrintProductDetails = PrintProductDetailsSelection,
                CustomMessage = this.CustomMessage,
                NumberOfCopies = this.NumberOfCopies
            };


            return parameters;
        }

        public bool GetIsAllMandatoryInfoFilledOut()
        {
            return this.IsAllMandatoryInfoFilledOut;
        }

        public void RefreshGroupRaisePropertyChangedIsRequiredFieldVisible(bool isRequiredVisible)
        {
            this.IsRequiredFieldVisible = isRequiredVisible;
        }

        /// <summary>
        /// Hidden with new so that the notification is raised under this class's property name;
        /// RefreshGroupRaisePropertyChangedIsRequiredFieldVisible goes through this setter.
        /// </summary>
        public new bool IsRequiredFieldVisible
        {
            get
            {
                return base.IsRequiredFieldVisible;
            }
            set
            {
                base.IsRequiredFieldVisible = value;
                RaisePropertyChanged(() => IsRequiredFieldVisible);
            }
        }

        protected override void CheckIsAllMandatoryInfoFilledOut()
        {
            // Publishes the mandatory-info state together with this instance, so the event
            // identifies which group view model reported it.
            Raise(new Pharmacy.Presentation.Container.Event.Groups.GroupBatchReceiptAdvancedOptionsParametersViewModelEvent.PublishMandatoryInformationChanged(this, IsAllMandatoryInfoFilledOut));
        }

        public string MessageTextBoxInfoMessage
        {
            get
            {
                return Resources.GroupBatchReceiptAdvancedOptionsParametersViewModel.MessageTextBoxInfoMessage;
            }
        }

        /// <summary>
        /// This methods indicates if this view model is a navigation target from the request type.
        /// </summary>
        /// <param name="requestType">
        ///     Request type.
        /// </param>
        /// <param name="parameterCollection">
        ///     Parameters for this navigation target.
        /// </param>
        /// <returns>
        ///     True if is a navigation target, false otherwise.
        /// </returns>
        protected override bool IsNavigationTarget(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
        {
            // Navigation into this view model is not supported: both navigation overrides throw
            // RequestNavigateDeprecatedException with this type and the request type.
            throw new RequestNavigateDeprecatedException(this.GetType(), requestType.ToString());
        }

        /// <summary>
        /// This method is called when navigation is going to occur.
        /// </summary>
        /// <param name="requestType">
        ///     Request type.
        /// </param>
        /// <param name="parameterCollection">
        ///     Parameters for this view.
        /// </param>
        /// <returns>
        ///     Result of the navigation.
        /// </returns>
        protected override NavigationResult OnNavigatedTo(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
        {
            throw new RequestNavigateDeprecatedException(this.GetType(), requestType.ToString());
        }
        #endregion
    }
}
