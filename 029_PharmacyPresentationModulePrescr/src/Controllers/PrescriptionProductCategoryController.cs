/*
 * Reads packs by criteria, a pack's coverages and the products of given categories from the CDM
 * service. Each public method passes its input, a private worker overload and the callback to an
 * entry of a static QueueableController list. The entry's index matches the name order given to
 * InitList. The private workers wrap or map the input into the request contract the CDM client
 * takes. Where the callback type needs it, they reshape the reply.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Enum
;
using Infrastructure.Proxy;
using Pharmacy.Presentation.Controller;
using Pharmacy.Presentation.Module.Prescription.Controllers.Params;
using Pharmacy.Presentation.Module.Prescription.Interface;

namespace Pharmacy.Presentation.Module.Prescription.Controllers
{
  public class PrescriptionProductCategoryController : IPrescriptionProductCategoryController
  {
    /// <summary>
    /// Index order follows these names: 0 is ReadPackByCriteria, 1 is ReadPackCoverages and 2 is
    /// ReadAllByProductCategories. The public methods hard-code these indexes, so the names must
    /// stay in this order.
    /// </summary>
    private static readonly List<QueueableController> QueueableControllers = QueueableController.InitList(
        "PrescriptionProductCategoryController.ReadPackByCriteria",
        "PrescriptionProductCategoryController.ReadPackCoverages",
        "PrescriptionProductCategoryController.ReadAllByProductCategories");

    private readonly Func<IPharmacyCdmServiceSimpleClient> _pharmacyCdmClientFactory;

    public PrescriptionProductCategoryController(Func<IPharmacyCdmServiceSimpleClient> pharmacyCdmClientFactory)
    {
      _pharmacyCdmClientFactory = pharmacyCdmClientFactory;
    }

    public void ReadAllByProductCategories(ProductCategory[] productCategories, Action<IEnumerable<ReadAllByProductCategoriesResultDataContract>> callback)
    {
      // Index 2 is the ReadAllByProductCategories entry.
      QueueableControllers[2].Enqueue(productCategories, ReadAllByProductCategories, callback);
    }

    private IEnumerable<ReadAllByProductCategoriesResultDataContract> ReadAllByProductCategories(ProductCategory[] productCategories)
    {
      // The category array is wrapped unchanged into the request contract.
      return _pharmacyCdmClientFactory().ReadAllByProductCategories(new ReadAllByProductCategoriesDataContract { ProductCategories = productCategories });
    }

    public void ReadPackByCriteria(ReadPackByCriteriaDataContract readPackByCriteriaDataContract, Action<PackDataContract[]> callback)
    {
      // Index 0 is the ReadPackByCriteria entry.
      QueueableControllers[0].Enqueue(readPackByCriteriaDataContract, ReadPackByCriteria, callback);
    }

    private PackDataContract[] ReadPackByCriteria(ReadPackByCriteriaDataContract readPackByCriteriaDataContract)
    {
      return _pharmacyCdmClientFactory().ReadPackByCriteria(readPackByCriteriaDataContract);
    }

    public void ReadPackCoverages(LoadPackCoveragesParam loadPackCoveragesParam, Action<List<PackCoverageDataContract>> callback)
    {
      // Index 1 is the ReadPackCoverages entry.
      QueueableControllers[1].Enqueue(loadPackCoveragesParam, ReadPackCoverages, callback);
    }

    private List<PackCoverageDataContract> ReadPackCoverages(LoadPackCoveragesParam loadPackCoveragesParam)
    {
      // ProductPackUniqueId becomes PackUniqueId and ServiceDate becomes Date. A null parameter
      // throws here. ToList matches the callback's List type.
      return _pharmacyCdmClientFactory().ReadPackCoverages(new ReadPackCoveragesDataContract { PackUniqueId = loadPackCoveragesParam.ProductPackUniqueId, Date = loadPackCoveragesParam.ServiceDate }).ToList();
    }
  }
}
