/*
 * Finds insurance special programs for a product under the current insurance and caches the first
 * non-empty result on the instance. The callback method hands the work to a shared
 * SearchController slot. The synchronous method reads product coverage for the product, third
 * party and service date, takes the first coverage, reads its third-party programs and keeps those
 * whose standard type is Insurance. ResetCacheSpecialPrograms clears the cache so the next search
 * queries the service again.
 */
using System.Collections.Generic;
using System.Linq;
using Infrastructure.DataContract.CDM;
using Infrastructure.Proxy;
using Pharmacy.Presentation.Controller.Params;

namespace Pharmacy.Presentation.Controller
{
    public class SpecialProgramSearchController : ISpecialProgramSearchController
    {
        protected readonly System.Func<IPharmacyCdmServiceSimpleClient> CdmClient;

        public SpecialProgramSearchController(System.Func<IPharmacyCdmServiceSimpleClient> cdmClient)
        {
            CdmClient = cdmClient;
        }

        #region search Special Program Controller

        private static readonly List<SearchController> SearchControllers = SearchController.InitList(1);

        /// <summary>
        /// Instance state, unlike the static search slot; while it holds any item, searches return
        /// a copy of it whatever the param.
        /// </summary>
        internal List<SpecialProgramDataContract> CacheSpecialPrograms;

        public void SearchSpecialProgram(SpecialProgramSearchParam param, System.Action<List<SpecialProgramDataContract>> callback, bool direct)
        {
            const int searchSpecialProgram = 0;
            SearchControllers[searchSpecialProgram].Search(param, SearchSpecialProgram, callback, direct); 
        }

        public void ResetCacheSpecialPrograms()
        {
            CacheSpecialPrograms = null;
        }

        internal List<SpecialProgramDataContract> SearchSpecialProgram(SpecialProgramSearchParam param)
        {
            var result = new List<SpecialProgramDataContract>();

            // An empty cache counts as no cache: if a lookup found no insurance programs, an empty
            // list is stored and the next call queries the service again.
            if (CacheSpecialPrograms != null && CacheSpecialPrograms.Any())
            {
                result = CacheSpecialPrograms.ToList();
            }
            else
            {
                var readProductCoveragesDataContract = new ReadProductCoveragesDataContract
                {
                    ProductOrPackUniqueIdType = ReadProductCoveragesDataContract.UniqueIdType.Product,
                    ProductOrPackUniqueId = param.ProductUniqueId,
                    ThirdPartiesUniqueId = new System.Guid[] {param.CurrentInsuranceUniqueId},
                    Date = param.ServiceDate.GetValueOrDefault(System.DateTime.Today)
                };

                ProductCoverageDataContract[] readProductCoveragesResult =
                    CdmClient().ReadProductCoverages(readProductCoveragesDataContract);

                if (readProductCoveragesResult != null)
                {
                    var productCoverage = readProductCoveragesResult.FirstOrDefault();
                    if (productCoverage != null)
                    {
                        if (productCoverage.UniqueId != null)
                        {
                            ProductThirdPartyProgramDataContract[] specialPrograms = CdmClient().ReadAllProductThirdPartyPrograms(productCoverage.UniqueId.Value);
                            if (specialPrograms != null)
                            {
                                // Programs with a null type are dropped before the standard type
                                // is compared.
                                result = specialPrograms.Where(p => p.SpecialProgram.SpecialProgramType != null
                                    && p.SpecialProgram.SpecialProgramType.StandardSpecialProgramType
                                        .Equals(Infrastructure.DataContract.Enum.StandardSpecialProgramType.Insurance)).Select(p => p.SpecialProgram).ToList();
                                // Stored as a separate copy, so later changes to the returned list
                                // do not alter the cache.
                                CacheSpecialPrograms = result.ToList();
                            }
                        }
                    }                   
                }
            }
            return result;
        }
        #endregion

    }
} 
