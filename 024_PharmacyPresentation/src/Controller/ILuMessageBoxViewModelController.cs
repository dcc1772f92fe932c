/*
 * Declares product reads: a batch read that takes a GuidListDataContract and returns an array, and
 * a single read by product unique id.
 */
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Common;
using System;

namespace Pharmacy.Presentation.Controller
{
    public interface ILuMessageBoxViewModelController
    {
        ProductDataContract[] ReadListOfProducts(GuidListDataContract arg);
        ProductDataContract ReadProduct(Guid productUniqueId);
    }
}
