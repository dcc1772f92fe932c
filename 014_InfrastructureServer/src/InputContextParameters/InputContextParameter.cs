/*
 * Gathers many lookup lists into one object along with a user id and a sequence handler. The lists
 * range from health professionals and licenses to products, packs, prices and printing
 * preferences. The class implements a set of narrower context interfaces, so one instance can be
 * handed to code expecting any of them. Every such view reads and writes the same lists.
 */
using System;
using Infrastructure.Common.Collection;
using Infrastructure.DataContract.Printing;
using Infrastructure.Server.Interface;
using Infrastructure.Server.Interface.Component;
using Infrastructure.DataContract.CDM;

namespace Infrastructure.Server.InputContextParameters
{
    public class InputContextParameter : IInputContextParameter, IConfigurationInputContextParameter,
        ICardInputContextParameter, IPharmacistInputContextParameter, IThirdPartyConfigurationInputContextParameter,
        IEstablishmentInputContextParameter, IPackCoverageParameter, IRefillInformationCache, IListItemInputContextParameter,
        IProductCoverageParameter, IPackInputContextParameter
    {
        /// <summary>
        /// Gives every list property an empty list, so consumers can read or add without null
        /// checks. UserUniqueId stays Guid.Empty and SequenceHandler stays null until assigned.
        /// </summary>
        public InputContextParameter()
        {
            HealthProfessionals = new ConcurrentList<HealthProfessionalDataContract>();
            Licenses = new ConcurrentList<HealthProfessionalLicenseDataContract>();
            Establishments = new ConcurrentList<EstablishmentDataContract>();
            Configurations = new ConcurrentList<ConfigurationDataContract>();
            Cards = new ConcurrentList<CardDataContract>();
            CoverageData = new ConcurrentList<PackCoverageRecord>();
            ProductCoverages = new ConcurrentList<ProductCoverageDataContract>();
            ThirdPartyConfigurations = new ConcurrentList<TenantThirdPartyConfigurationDataContract>();
            ListItems = new ConcurrentList<ListItemDataContract>();
            Products = new ConcurrentList<ProductDataContract>();
            Packs = new ConcurrentList<PackDataContract>();
            AdministrationRoutes = new ConcurrentList<AdministrationRouteDataContract>();
            CreatinineClearanceFormulas = new ConcurrentList<CreatinineClearanceFormulaDataContract>();
            CompoundingTypes = new ConcurrentList<CompoundingTypeDataContract>();
            CompoundingDetails = new ConcurrentList<CompoundingDetailDataContract>();
            Recipes = new ConcurrentList<CompoundRecipeDataContract>();
            ProfessionalTypes = new ConcurrentList<ProfessionalTypeDataContract>();
            PersonalRelationship = new ConcurrentList<PersonalRelationshipDataContract>();
            ApplicationUsers = new ConcurrentList<ApplicationUserDataContract>();
            CurrentDatePrices = new ConcurrentList<ReadPriceForDateDataContract>();
            PrintingPreferences = new ConcurrentList<PrintingPreferenceDataContract>();
            ExternalProviderConfigurations = new ConcurrentList<ExternalProviderConfigurationDataContract>();
        }
        public Guid UserUniqueId { get; set; }
        /// <summary>
        /// Setters are public, so a caller may swap in a whole new list; code still holding the old
        /// list reference keeps seeing the old contents.
        /// </summary>
        public ConcurrentList<HealthProfessionalDataContract> HealthProfessionals { get; set; }
        public ConcurrentList<HealthProfessionalLicenseDataContract> Licenses { get; set; }
        public ConcurrentList<EstablishmentDataContract> Establishments { get; set; }
        public ConcurrentList<ConfigurationDataContract> Configurations { get; set; }
        public ConcurrentList<CardDataContract> Cards { get; set; }
        /// <summary>
        /// Holds PackCoverageRecord entries, which can be deep-copied through their Clone method.
        /// </summary>
        public ConcurrentList<PackCoverageRecord> CoverageData { get; set; }
        public ConcurrentList<ProductCoverageDataContract> ProductCoverages { get; set; }
        public ConcurrentList<TenantThirdPartyConfigurationDataContract> ThirdPartyConfigurations { get; set; }
        public ConcurrentList<ListItemDataContract> ListItems { get; set; }
        public ConcurrentList<ProductDataContract> Products { get; set; }
        public ConcurrentList<PackDataContract> Packs { get; set; }
        public ConcurrentList<AdministrationRouteDataContract> AdministrationRoutes { get; set; }
        public ConcurrentList<CreatinineClearanceFormulaDataContract> CreatinineClearanceFormulas { get; set; }
        public ConcurrentList<CompoundingTypeDataContract> CompoundingTypes { get; set; }
        public ConcurrentList<CompoundingDetailDataContract> CompoundingDetails { get; set; }
        public ConcurrentList<CompoundRecipeDataContract> Recipes { get; set; }
        public ConcurrentList<ProfessionalTypeDataContract> ProfessionalTypes { get; set; }
        public ConcurrentList<PersonalRelationshipDataContract> PersonalRelationship { get; set; }
        public ConcurrentList<ApplicationUserDataContract> ApplicationUsers { get; set; }
        public ConcurrentList<ReadPriceForDateDataContract> CurrentDatePrices { get; set; }
        public ConcurrentList<PrintingPreferenceDataContract> PrintingPreferences { get; set; }
        /// <summary>
        /// Unlike the list properties, this is not created by the constructor.
        /// </summary>
        public ISequenceHandler SequenceHandler { get; set; }
        public ConcurrentList<ExternalProviderConfigurationDataContract> ExternalProviderConfigurations { get; set; }
    }
}
