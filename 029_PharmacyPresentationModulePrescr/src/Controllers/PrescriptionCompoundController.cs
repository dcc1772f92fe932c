/*
 * Serves compound prescription screens with compound recipes, compounding categories, types and
 * forms, product classifications, prices and third-party coverage data. Synchronous methods call
 * the CDM or prescription client directly. Callback methods pass their argument and a worker to
 * one of six static named queues, indexed in the order of the names given to InitList. Pricing is
 * handed to PrescriptionControllerHelper, which is built lazily the first time SetPrices runs, so
 * its factory is not invoked at construction. Recipes can be read by id or with ingredients, and
 * saved through CreateOrUpdateCompoundRecipeAndIngredients, which returns a Guid from the service.
 */
using System;
using System.Collections.Generic;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Enum;
using Infrastructure.Proxy;
using Pharmacy.Common;
using Pharmacy.Presentation.Controller;
using Pharmacy.Presentation.Module.Prescription.Controllers.Helper;
using Pharmacy.Presentation.Module.Prescription.Controllers.Interfaces;
using Pharmacy.Presentation.Module.Prescription.Controllers.Params;

namespace Pharmacy.Presentation.Module.Prescription.Controllers
{
    public class PrescriptionCompoundController : IPrescriptionCompoundController
    {
        /// <summary>
        /// Indexes by position: 0 classifications, 1 prices, 2 special considerations, 3 special
        /// programs, 4 recipe, 5 recipe with ingredients. The calls below rely on this order.
        /// </summary>
        private static readonly List<QueueableController> QueueableControllers = QueueableController.InitList(
               "PrescriptionCompoundController.ReadAllClassifications",
               "PrescriptionCompoundController.SetPrices",
               "PrescriptionCompoundController.ReadProductsThirdPartySpecialConsiderations",
               "PrescriptionCompoundController.ReadProductsThirdPartySpecialPrograms",
               "PrescriptionCompoundController.ReadCompoundRecipe",
               "PrescriptionCompoundController.ReadCompoundRecipeWithIngredients");


        /// <summary>
        /// Lazy built from a factory with the default thread-safety mode, so the helper is created
        /// at most once, even if first use happens on several threads.
        /// </summary>
        private readonly Lazy<PrescriptionControllerHelper> _controllerHelper;

        private PrescriptionControllerHelper ControllerHelper
        {
            get { return _controllerHelper.Value; }
        }

        protected readonly Func<IPharmacyCdmServiceSimpleClient> CdmClient;

        protected readonly Func<IPrescriptionServiceSimpleClient> PrescriptionClient;

        public PrescriptionCompoundController(Func<PrescriptionControllerHelper> controllerHelper, Func<IPharmacyCdmServiceSimpleClient> cdmClient, Func<IPrescriptionServiceSimpleClient> prescriptionClient)
        {
            // Only the factory is stored here; it runs the first time the ControllerHelper
            // property is read.
            _controllerHelper = new Lazy<PrescriptionControllerHelper>(controllerHelper);
            CdmClient = cdmClient;
            PrescriptionClient = prescriptionClient;
        }

        #region Compound Recipes

        public ListItemDataContract[] ReadAllCompoundingCategory(EnumCanadaProvince province)
        {
            // Requests only the CompoundCategory standard list for the given province and returns
            // just the Items array of the reply.
            return CdmClient().ReadList(new ReadListArgumentDataContract()
            {
                Province = province,
                StandardLists = new[] { StandardList.CompoundCategory },
            }).Items;
        }

        public IEnumerable<CompoundingTypeDataContract> ReadAllCompoundingType()
        {
            return CdmClient().ReadAllCompoundingType();
        }

        public IEnumerable<CompoundingTypeDetailDataContract> ReadAllCompoundingTypeDetail()
        {
            // Passes a newly constructed parameter contract with none of its properties set.
            return CdmClient().ReadAllCompoundingTypeDetail(new CompoundingTypeDetailParameterDataContract());
        }

        public void ReadAllClassifications(Guid productUniqueId, Action<ProductClassificationDataContract[]> callback)
        {
            // Queue 0 pairs with the private overload below, which returns the classifications
            // array unchanged.
            QueueableControllers[0].Enqueue<Guid, ProductClassificationDataContract[]>(productUniqueId, ReadAllClassifications, callback);
        }

        private ProductClassificationDataContract[] ReadAllClassifications(Guid productUniqueId)
        {
            return CdmClient().ReadAllProductClassifications(productUniqueId);
        }



        public void SetPrices(ReadAllPriceForDatesParam param, Action<List<PricingProductDataContract>> callback)
        {
            // Building the method group reads ControllerHelper, so the first SetPrices call
            // creates the helper. The helper's SetPrices then runs as the worker for queue 1.
            QueueableControllers[1].Enqueue<ReadAllPriceForDatesParam, List<PricingProductDataContract>>(param, ControllerHelper.SetPrices, callback);
        }

        public PricingCalculationResultDataContract CalculateRxPrice(PricingCalculationDataContract pricingCalculationParam)
        {
            // Goes to the prescription client, not the CDM client, and returns its result
            // directly.
            return PrescriptionClient().CalculateRxPrice(pricingCalculationParam);
        }

        public IEnumerable<CompoundRecipeResponseDataContract> ReadAllActiveCompoundRecipesLight()
        {
            return CdmClient().ReadAllActiveCompoundRecipesLight();
        }

        public void ReadCompoundRecipeWithIngredients(ReadCompoundRecipeWithIngredientsDataContract compoundRecipeCriteria, Action<CompoundRecipeDataContract> callback)
        {
            // Index 5 is the WithIngredients name, although in this region its methods appear
            // before ReadCompoundRecipe, which uses index 4.
            QueueableControllers[5].Enqueue<ReadCompoundRecipeWithIngredientsDataContract, CompoundRecipeDataContract>(compoundRecipeCriteria, ReadCompoundRecipeWithIngredients, callback);
        }

        private CompoundRecipeDataContract ReadCompoundRecipeWithIngredients(ReadCompoundRecipeWithIngredientsDataContract compoundRecipeCriteria)
        {
            return CdmClient().ReadCompoundRecipeWithIngredients(compoundRecipeCriteria);
        }

        public void ReadCompoundRecipe(Guid compoundRecipeUniqueId, Action<CompoundRecipeDataContract> callback)
        {
            // The public synchronous overload further down serves as the worker for queue 4.
            QueueableControllers[4].Enqueue<Guid, CompoundRecipeDataContract>(compoundRecipeUniqueId, ReadCompoundRecipe, callback);
        }

        public void CancelReadCompoundRecipe()
        {
            // Acts on the shared queue 4 entry. Direct calls to the synchronous ReadCompoundRecipe
            // do not pass through the queue.
            QueueableControllers[4].Cancel();
        }
        public CompoundRecipeDataContract ReadCompoundRecipe(Guid compoundRecipeUniqueId)
        {
            return CdmClient().ReadCompoundRecipe(compoundRecipeUniqueId);
        }

        public Guid CreateOrUpdateCompoundRecipeAndIngredients(CompoundRecipeDataContract compoundRecipe)
        {
            return CdmClient().CreateOrUpdateCompoundRecipeAndIngredients(compoundRecipe);
        }

        #endregion

        #region Forms

        public ListItemDataContract[] ReadAllForms(EnumCanadaProvince province, StandardList standardList)
        {
            // The same ReadList request as the compounding categories, except that the caller
            // chooses which standard list to read.
            return CdmClient().ReadList(new ReadListArgumentDataContract()
            {
                Province = province,
                StandardLists = new[] { standardList },
            }).Items;
        }

        #endregion

        #region ThirdParty Special Considerations

        private Dictionary<Guid, ProductThirdPartySpecialConsiderationDataContract[]> LoadProductsThirdPartySpecialConsiderations(
                 ReadProductsThirdPartyCoverageDataContract dataContract)
        {
            // Returns a Guid-keyed dictionary of link arrays unchanged. Unlike the single-product
            // read in the composition controller, nothing is reduced to the consideration itself.
            return CdmClient().ReadAllProductsThirdPartySpecialConsiderationsByProductAndThirdParty(dataContract);
        }


        public void ReadProductsThirdPartySpecialConsiderations(ReadProductsThirdPartyCoverageDataContract dataContract, Action<Dictionary<Guid, ProductThirdPartySpecialConsiderationDataContract[]>> callback)
        {
            QueueableControllers[2]
                .Enqueue<ReadProductsThirdPartyCoverageDataContract, Dictionary<Guid, ProductThirdPartySpecialConsiderationDataContract[]>>(dataContract,
                                                   LoadProductsThirdPartySpecialConsiderations, callback);
        }
        #endregion

        #region ThirdParty Special Programs

        private Dictionary<Guid, ProductThirdPartyProgramDataContract[]> LoadProductsThirdPartySpecialPrograms(ReadProductsThirdPartyCoverageDataContract dataContract)
        {
            // Calls the ByProductPack service variant, whereas the considerations read above uses
            // the ByProduct one.
            return CdmClient().ReadAllProductsThirdPartyProgramsByProductPackAndThirdParty(dataContract);
        }

        public void ReadProductsThirdPartySpecialPrograms(ReadProductsThirdPartyCoverageDataContract dataContract, Action<Dictionary<Guid, ProductThirdPartyProgramDataContract[]>> callback)
        {
            // Queue 3 receives this request, with the private loader above as its worker.
            QueueableControllers[3].Enqueue<ReadProductsThirdPartyCoverageDataContract, Dictionary<Guid, ProductThirdPartyProgramDataContract[]>>(dataContract,
                                                        LoadProductsThirdPartySpecialPrograms, callback);
        }
        #endregion

        #region Pricing Policy
        public PricingPolicyDataContract GetPricingPolicyFromPriceCode(string priceCode)
        {
            // A null, empty or whitespace code returns null without calling the service. For
            // example, "  " yields null, so callers must handle a missing policy.
            if (string.IsNullOrWhiteSpace(priceCode))
                return null;
            return CdmClient().ReadPricingPolicyByPriceCode(priceCode);
        }
        #endregion
    }
}
