using System;

using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Printing;
using Infrastructure.Proxy;
using Pharmacy.Presentation.Controller;
using Pharmacy.Presentation.Module.Prescription.Controllers.Interfaces;

namespace Pharmacy.Presentation.Module.Prescription.Controllers
{
  /// <summary>
  /// Gathers product data from the CDM service for authorization requests tied to a specific third
  /// party.
  /// </summary>
  public class PrintAuthorizationCodeRequestForSpecificProductParametersViewModelController : IPrintAuthorizationCodeRequestForSpecificProductParametersViewModelController
  {

    private readonly Func<IPharmacyCdmServiceSimpleClient> _pharmacyCdmClientFactory;

    public PrintAuthorizationCodeRequestForSpecificProductParametersViewModelController(Func<IPharmacyCdmServiceSimpleClient> pharmacyCdmClientFactory)
    {
      _pharmacyCdmClientFactory = pharmacyCdmClientFactory;
    }

    /// <summary>
    /// Méthode permettant d'aller chercher les données spéciales pour un produit qui désire une autorisation
    /// </summary>
    /// <param name="productUniqueId">Id unique du produit qui désire une autorisation</param>
    public ProductSpecialConsiderationAndClassification ReadAllProductThirdPartyProgramsByProductAndRamqThirdParty(Guid productUniqueId)
    {
      // Three separate service calls, each with its own client from the factory. A failure in any
      // call stops the method and nothing is returned.
      var productClassifications = _pharmacyCdmClientFactory().ReadAllProductClassifications(productUniqueId);
      var productCategories = _pharmacyCdmClientFactory().ReadAllProductCategories(productUniqueId);
      // The third party is always the fixed RAMQ id, whatever the caller needs.
      var productThirdPartyPrograms = _pharmacyCdmClientFactory().ReadAllProductThirdPartyProgramsByProductAndThirdParty(new ReadProductThirdPartyCoverageDataContract
      {
        ProductUniqueId = productUniqueId,
        ThirdPartyUniqueId = ConstantUniqueIds.RamqThirdPartyUniqueId
      });

      // Combines the three results without checking or filtering them.
      var result = new ProductSpecialConsiderationAndClassification
      {
        ProductThirdPartyPrograms = productThirdPartyPrograms,
        ProductClassifications = productClassifications,
        ProductCategories = productCategories
      };

      return result;
    }

    /// <summary>
    /// Méthode permettant d'aller chercher les informations spéciales pour un produit auprès du tiers payeur ODB.
    /// </summary>
    /// <param name="productUniqueId">Id unique du produit</param>
    /// <returns>Liste des informations pour le produit</returns>
    public ProductThirdPartySpecialConsiderationDataContract[] ReadAllProductThirdPartySpecialConsiderationsByProductAndOdbThirdParty(Guid productUniqueId)
    {
      // The third party is always the fixed ODB id; the service array is returned as is.
      return _pharmacyCdmClientFactory().ReadAllProductThirdPartySpecialConsiderationsByProductAndThirdParty(new ReadProductThirdPartyCoverageDataContract
      {
        ProductUniqueId = productUniqueId,
        ThirdPartyUniqueId = ConstantUniqueIds.OdbThirdPartyUniqueId
      });
    }
  }
}
