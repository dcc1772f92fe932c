/*
 * Reads the supplier list and searches for a product's generic equivalents through the CDM client.
 * Each operation goes through its own queue from a per-instance list, and results are delivered to
 * the caller's callback.
 */
using System;
using System.Collections.Generic;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Search;
using Infrastructure.Proxy;

namespace Pharmacy.Presentation.Controller
{
  public class PrescriptionBalanceOwingController : IPrescriptionBalanceOwingController 
  {
    #region attributes

    protected readonly Func<IPharmacyCdmServiceSimpleClient> CdmClient;

    /// <summary>
    /// Queueable controller array to manage the functions ReadAllSuppliers and SearchGenericEquivalent
    /// </summary>
    private readonly List<QueueableController> _queueableControllers = QueueableController.InitList("PrescriptionBalanceOwingController.ReadAllSuppliers", "PrescriptionBalanceOwingController.SearchGenericEquivalent");
    #endregion

    #region constructor

    public PrescriptionBalanceOwingController(Func<IPharmacyCdmServiceSimpleClient> cdmClient)
    {
      CdmClient = cdmClient;
    }

    #endregion

    #region suggestions

    public void ReadAllSuppliers(Action<SupplierDataContract[]> callback)
    {
      // Explicit type arguments are needed because a null parameter gives the compiler nothing to
      // infer TParam from; the private overload ignores it.
      _queueableControllers[0].Enqueue<object, SupplierDataContract[]>(null, ReadAllSuppliers, callback);
    }

    private SupplierDataContract[] ReadAllSuppliers(object criteria)
    {
      return CdmClient.Invoke().ReadAllSuppliers();
    }
    /// <summary>
    /// To search the Generic Equivalent for productBalance
    /// </summary>
    /// <param name="callback"></param> 
    public void SearchGenericEquivalent(string genericCode, Action<AggregateSearchResultDataContract<SearchProductResultDataContract>> callback)
    {
      // Overload resolution picks the private string overload as the queued function, and the
      // generic code is its parameter.
      _queueableControllers[1].Enqueue(genericCode, SearchGenericEquivalent, callback);
    }
    private AggregateSearchResultDataContract<SearchProductResultDataContract> SearchGenericEquivalent(string  genericCode)
    {
      // A page size of Int32.MaxValue on page 1 asks for every match in a single page, dated today
      // and with no third-party filter.
      var product = new CdmProductSearchCriteriaDataContract
      {
        Keywords = genericCode,
        PageSize = Int32.MaxValue,
        PageNumber = 1,
        Date = DateTime.Today,
        ThirdPartyUniqueIdList = null,
        SearchType = (Byte)Infrastructure.DataContract.Enum.ProductSearchType.GenericEquivalent
      };

      return CdmClient.Invoke().ProductSearch(product);
    }
    #endregion
  }
}
