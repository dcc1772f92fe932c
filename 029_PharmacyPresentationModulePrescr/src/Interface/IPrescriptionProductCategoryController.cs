/*
 * Controller contract for product lookups. Each method takes its request and an Action that
 * receives the result instead of returning it, so callers carry on inside that callback.
 */
using System;
using System.Collections.Generic;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Enum;
using Pharmacy.Presentation.Module.Prescription.Controllers.Params;

namespace Pharmacy.Presentation.Module.Prescription.Interface
{
    public interface IPrescriptionProductCategoryController
    {
        void ReadAllByProductCategories(ProductCategory[] productCategories, Action<IEnumerable<ReadAllByProductCategoriesResultDataContract>> callback);
        void ReadPackByCriteria(ReadPackByCriteriaDataContract readPackByCriteriaDataContract, Action<PackDataContract[]> callback);
        /// <summary>
        /// Unlike the other lookups, coverage lookup takes a parameter object rather than a data
        /// contract.
        /// </summary>
        void ReadPackCoverages(LoadPackCoveragesParam loadPackCoveragesParam, Action<List<PackCoverageDataContract>> callback);
    }
}
