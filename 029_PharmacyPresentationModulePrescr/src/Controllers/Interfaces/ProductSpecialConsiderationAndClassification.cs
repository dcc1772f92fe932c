using Infrastructure.DataContract.CDM;

namespace Pharmacy.Presentation.Module.Prescription.Controllers.Interfaces
{
    /// <summary>
    /// What the CDM service holds on one product for an authorization code request: its third party
    /// programs, classifications and categories.
    /// </summary>
    public class ProductSpecialConsiderationAndClassification
    {
        public ProductThirdPartyProgramDataContract[] ProductThirdPartyPrograms { get; set; }

        public ProductClassificationDataContract[] ProductClassifications { get; set; }

        public ProductCategoryDataContract[] ProductCategories { get; set; }
    }
}
