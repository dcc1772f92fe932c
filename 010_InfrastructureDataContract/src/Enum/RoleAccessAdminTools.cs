using Infrastructure.DataContract.Attributes;
using RoleAccessAdminToolsRes = Infrastructure.DataContract.Resources.Enum.RoleAccessAdminTools;

namespace Infrastructure.DataContract.Enum
{
    [EnumResource(typeof(RoleAccessAdminToolsRes))]
    public enum RoleAccessAdminTools
    {
        /// <summary>
        /// Each value is one permission in the AdminTools application; 0 grants nothing.
        /// </summary>
        None = 0,
        CompoundRecipeManagement = 1,
        PharmacyAdministration = 2,
        Establishments = 3,
        HealthProfessionals = 4,
        PatientGroups = 5,
        PricingPoliciesAndFees = 6,
        /// <summary>
        /// Numbers are not contiguous; 7, 15, 16, 22 and 23 are not used by any member, so existing
        /// values must not be renumbered.
        /// </summary>
        Products = 8,
        Sigs = 9,
        CdmDuplicatedDataMerger = 10,
        /// <summary>
        /// This options allows a user to deactivate user, create new ones, reset a user password and associates or dissociates them a workstation.
        /// This options must also be checked so a user can create a GUID to synchronize UPaaS 
        /// </summary>
        ManageUsers = 11,
        /// <summary>
        /// Gives access to the "Common Parameters" and the "Parameters" screen
        /// </summary>
        ManageSystemConfigurations = 12,
        /// <summary>
        /// Allow to connect to a different organization
        /// </summary>
        MultiOrganizationsConnection = 13,
        /// <summary>
        /// Allow to access and download the Support Site documents
        /// </summary>
        SupportSite = 14,
        /// <summary>
        /// Manage indications, product usage policies, duplicate medication preferences
        /// </summary>
        UssGroupManagement = 17,
        /// <summary>
        /// Permission to import and export data.
        /// </summary>
        ImportExport = 18,
        TrainingLessonsModule = 19,
        SystemAdministration = 20,
        InventoryAdjustment = 21,
        /// <summary>
        /// Separate from Products (8): grants batch updates of products.
        /// </summary>
        ProductBatchUpdateAccess = 24,
        /// <summary>
        /// Gives access to the AdminTools workstations management
        /// </summary>
        ManageWorkstations = 25,
        /// <summary>
        /// Permission for product groups, separate from Products (8).
        /// </summary>
        ProductsGroup = 26,
        /// <summary>
        /// Permission for the lab tests manager.
        /// </summary>
        LabTestsManager = 27,
        /// <summary>
        /// Gives access to the AdminTools opening hours: Establishment staff schedule
        /// </summary>
        ManageOpeningHours = 28,

        /// <summary>
        /// This options allows a user to completly delete a user from the system
        /// </summary>
        DeleteUsers = 29
    }
}
