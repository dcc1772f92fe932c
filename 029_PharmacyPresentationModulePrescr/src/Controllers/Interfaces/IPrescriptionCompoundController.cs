/*
 * Supplies the lookups and operations for compound prescriptions: compounding categories, types
 * and forms by province, product classifications, prices, Rx price calculation, compound recipes
 * and third-party coverage details for several products. A recipe can be read with its
 * ingredients, read by id (synchronously or through a callback), or created and updated together
 * with its ingredients, which returns a Guid.
 */
using System;
using System.Collections.Generic;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Enum;
using Pharmacy.Presentation.Module.Prescription.Controllers.Params;

namespace Pharmacy.Presentation.Module.Prescription.Controllers.Interfaces
{
    public interface IPrescriptionCompoundController
    {
        ListItemDataContract[] ReadAllCompoundingCategory(EnumCanadaProvince province);
        IEnumerable<CompoundingTypeDataContract> ReadAllCompoundingType();
        IEnumerable<CompoundingTypeDetailDataContract> ReadAllCompoundingTypeDetail();
        void ReadAllClassifications(Guid productUniqueId, Action<ProductClassificationDataContract[]> callback);
        void SetPrices(ReadAllPriceForDatesParam param, Action<List<PricingProductDataContract>> callback);
        PricingCalculationResultDataContract CalculateRxPrice(PricingCalculationDataContract pricingCalculationParam);
        void ReadCompoundRecipeWithIngredients(ReadCompoundRecipeWithIngredientsDataContract compoundRecipeCriteria, Action<CompoundRecipeDataContract> callback);
        void ReadCompoundRecipe(Guid compoundRecipeUniqueId, Action<CompoundRecipeDataContract> callback);
        /// <summary>
        /// Has no parameters, so it has no way to target a particular ReadCompoundRecipe request.
        /// </summary>
        void CancelReadCompoundRecipe();
        CompoundRecipeDataContract ReadCompoundRecipe(Guid compoundRecipeUniqueId);
        Guid CreateOrUpdateCompoundRecipeAndIngredients(CompoundRecipeDataContract compoundRecipe);
        ListItemDataContract[] ReadAllForms(EnumCanadaProvince province, StandardList standardList);
        IEnumerable<CompoundRecipeResponseDataContract> ReadAllActiveCompoundRecipesLight();
        /// <summary>
        /// These two calls cover several products at once, and their results are dictionaries keyed
        /// by Guid, each mapping to an array of entries.
        /// </summary>
        void ReadProductsThirdPartySpecialConsiderations(ReadProductsThirdPartyCoverageDataContract dataContract, Action<Dictionary<Guid, ProductThirdPartySpecialConsiderationDataContract[]>> callback);
        void ReadProductsThirdPartySpecialPrograms(ReadProductsThirdPartyCoverageDataContract dataContract, Action<Dictionary<Guid, ProductThirdPartyProgramDataContract[]>> callback);
        PricingPolicyDataContract GetPricingPolicyFromPriceCode(string priceCode);
    }
}
