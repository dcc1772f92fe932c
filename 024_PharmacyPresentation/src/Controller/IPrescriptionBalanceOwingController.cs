/*
 * Declares the reads behind a balance-owing prescription: all suppliers, and a search for generic
 * equivalents by generic code. Both deliver their results through callbacks.
 */
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Search;
using System;

namespace Pharmacy.Presentation.Controller
{
    public interface IPrescriptionBalanceOwingController
    {
        void ReadAllSuppliers(Action<SupplierDataContract[]> callback);
        void SearchGenericEquivalent(string genericCode, Action<AggregateSearchResultDataContract<SearchProductResultDataContract>> callback);
    }
}
