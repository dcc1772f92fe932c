using Infrastructure.Common.Helpers;
using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.DIS;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Message;
using Infrastructure.DataContract.Search;
using Infrastructure.Interface;
using Infrastructure.Proxy;
using Pharmacy.DataContract.DIS;
using Pharmacy.DataContract.Prescription;
using Pharmacy.DataContract.Search;
using System;
using System.Linq;

namespace Pharmacy.Common.Helper
{
    /// <summary>
    /// Helper class for DIS functionnalities
    /// </summary>
    public static class DisHelper
    {
        public static readonly string OTCRxDisNumber = "Z0000";
        public static readonly string ProgramAccessSpecialCode = "PROGACCSSPEC";

        #region Public properties

        /// <summary>
        /// Returns the ConfigurationHelper instance
        /// </summary>
        public static object ConfigurationHelper { get; private set; } 

        #endregion  
        #region Default values sent to DIS

        /// <summary>
        /// Default reason to resume to be sent to DIS in case the user abort the resume reason change box
        /// </summary>
        public static readonly Guid DefaultResumeReason = new Guid("48BA73C3-6A39-49F5-B0FB-AA11E1FFF492");


        /// <summary>
        /// Must be sent to DIS when a prescription is aborted
        /// </summary>
        public static readonly Guid RxStatusDetailAbortReason = new Guid("E9ABF1A8-4B3C-460F-8F6C-BB68E983589D");
        
        /// <summary>
        /// Must be sent to DIS when a prescription is suspended
        /// </summary>
        public static readonly Guid RxStatusDetailSuspendReason = new Guid("18C82ECD-AFE3-4BC3-8B62-D7876B85AA50");

        /// <summary>
        /// Must be sent to DIS when a prescription is revoked
        /// </summary>
        public static readonly Guid RxStatusDetailRevokeReason = new Guid("E7037558-7136-4883-A104-C32D0A482874");

        #endregion

        /// <summary>
        /// Returns true if the administration route should not be auto populated because we don't know how to populate it
        /// </summary>
        /// <param name="isDisActivated"></param>
        /// <param name="activeProvince"></param>
        /// <param name="prescriptionAttribute"></param>
        /// <returns></returns>
        public static bool IsAdministrationRouteRequired(bool isDisActivated, EnumCanadaProvince activeProvince, PrescriptionAttribute prescriptionAttribute)
        {
            // Stays false for provinces without an exclusion rule, so the result for them depends
            // only on isDisActivated.
            var isAttributeExcluded = false;

            // Provinces not listed fall through with no exclusion, so a route is required whenever
            // DIS is activated.
            switch (activeProvince)
            {
                case EnumCanadaProvince.Alberta:
                    {
                        // In Alberta a route is not required for program access code or out of
                        // decision rule prescriptions.
                        isAttributeExcluded = prescriptionAttribute == PrescriptionAttribute.ProgramAccessCode || prescriptionAttribute == PrescriptionAttribute.OutOfDecisionRule;

                        break;
                    }
                case EnumCanadaProvince.Quebec:
                    {
                        // Quebec excludes only out of decision rule prescriptions; program access
                        // code still requires a route there.
                        isAttributeExcluded = prescriptionAttribute == PrescriptionAttribute.OutOfDecisionRule;

                        break;
                    }
                // Ontario and British Columbia never require a route, even with DIS activated,
                // because they return before the final check.
                case EnumCanadaProvince.Ontario:
                case EnumCanadaProvince.BritishColumbia:
                    return false;
            }

            // Example: Quebec with DIS on and attribute OutOfDecisionRule gives true && !true,
            // which is false.
            return isDisActivated && !isAttributeExcluded;
        }


        /// <summary>
        /// Return the DIS third party unique id of the province, or an empty id if there is none
        /// </summary>
        /// <param name="province"></param>
        /// <returns></returns>
        public static Guid GetDisThirdPartyUniqueId(EnumCanadaProvince province)
        {
            // A null id from the province lookup becomes Guid.Empty, so callers test for
            // Guid.Empty rather than null.
            return province.GetDisThirdPartyUniqueId() ?? Guid.Empty;
        }

        /// <summary>
        /// Return true if the context is associated to the Alberta Dis account
        /// </summary>
        /// <param name="userContext"></param>
        /// <returns></returns>
        public static bool IsAlbertaDis(IUserContext userContext)
        {
            return userContext.DisEnable && userContext.Province == EnumCanadaProvince.Alberta;
        }

        /// <summary>
        /// Return true if the context is associated to the newfoundland and labrador Dis account
        /// </summary>
        /// <param name="userContext"></param>
        /// <returns></returns>
        public static bool IsNewfoundlandDis(IUserContext userContext)
        {
            return userContext.DisEnable && userContext.Province.IsNewfoundlandAndLabrador();
        }

        /// <summary>
        /// Return true if the context is associated to the Quebec account
        /// </summary>
        /// <param name="userContext"></param>
        /// <returns></returns>
        public static bool IsQuebecDis(IUserContext userContext)
        {
            return userContext.DisEnable && userContext.Province.IsQuebec();
        }

        /// <summary>
        /// Set the province data contract object of the PatientDisSearchResultDataContract object
        /// </summary>
        /// <param name="disPatient"></param>
        /// <param name="cdmService"></param>
        public static void SetProvinceDataContractForDisPatient(PatientDisSearchResultDataContract disPatient, IPharmacyCdmService cdmService)
        {
            // With no address there is nothing to resolve, and the province is left as it is.
            if (disPatient.Address == null)
            {
                return;
            }

            if (string.IsNullOrEmpty(disPatient.Address.ProvinceName))
            {
                // An empty province name maps to the hardcoded entry whose Province value is 0,
                // and the CDM service is not called.
                disPatient.Address.Province = HardcodedCollections.Provinces.FirstOrDefault(p => p.Province == 0);
            }
            else
            {
                // The name is used as a search keyword with a page size of 1, so only the first
                // match is used.
                var provinces = cdmService.SearchProvince(new Request<ProvinceSearchCriteriaDataContract>
                {
                    DataContract = new ProvinceSearchCriteriaDataContract
                    {
                        Keywords = disPatient.Address.ProvinceName,
                        PageNumber = 1,
                        PageSize = 1
                    }
                });
                // If the search finds nothing, the current province is kept instead of being
                // cleared.
                if (provinces == null || provinces.DataContract.Results == null || provinces.DataContract.Results.Any() == false)
                {
                    return;
                }
                disPatient.Address.Province = provinces.DataContract.Results[0].Detail;
            }
        }

        /// <summary>
        /// Return true if the id starts with the Outside Quebec id starting pattern
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public static bool IsOutsideQuebecId(string id)
        {
            return string.IsNullOrEmpty(id) == false && id.Length >= 10 && id.Substring(0, 10) == "9999999999";
        }

        /// <summary>
        /// Return true if the id starts with the not recognized patient id starting pattern
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public static bool IsNotRecognizedId(string id)
        {
            return string.IsNullOrEmpty(id) == false && id.Length >= 10 && id.Substring(0, 10) == "8888888888";
        }

        /// <summary>
        /// Manage unauthorzed products returned from the DIS
        /// </summary>
        /// <param name="disResponse"></param>
        /// <param name="prescription"></param>
        /// <param name="cdmFacade"></param>
        /// <param name="isActivatePrescription"></param>
        public static void ManageProductNotAutorized(
            DisResponse disResponse, 
            PrescriptionServiceDataContract prescription, 
            IPharmacyCdmServiceSimpleClient cdmFacade,
            bool isActivatePrescription)
        {
            // The not-authorized handling runs only when some issue has code MSENT038_E0002 and no
            // issue in the response has code MSCTH105_E0004.
            if (disResponse != null && disResponse.Issues != null && disResponse.Issues.Any(i => i.Code == "MSENT038_E0002" && disResponse.Issues.All(j => j.Code != "MSCTH105_E0004")))
            {
                if (prescription.IsCompound())
                {
                    // During activation the original common is updated first and then copied to
                    // the current common.
                    var prescriptionCommon = isActivatePrescription ? prescription.OriginalCommon : prescription.Common;
                    // Issues are selected by their code, and an ingredient is flagged when its
                    // product identifier appears in the message text.
                    var issues = disResponse.Issues.Where(i => i.Code == "MSENT038_E0002");
                    // Ingredients with no product identifier or an empty unique id are skipped,
                    // since they cannot be matched or categorized.
                    var productsNotAuthorized = prescriptionCommon.Compound.Composition.Where(ing => string.IsNullOrEmpty(ing.ProductIdentifier) == false && ing.ProductUniqueId != Guid.Empty && issues.Any(issue => issue.Text.Contains(ing.ProductIdentifier))).Select(ing => ing.ProductUniqueId).Distinct().ToList();
                    var productCategoriesModifyDictionary = new System.Collections.Generic.Dictionary<Guid, Infrastructure.DataContract.CDM.ProductCategoryDataContract[]>();
                    foreach (Guid productUniqueId in productsNotAuthorized)
                    {
                        // Only the first ingredient with this unique id is updated. The list holds
                        // each unique id once.
                        var inggredient = prescriptionCommon.Compound.Composition.FirstOrDefault(i => i.ProductUniqueId == productUniqueId);
                        if (inggredient != null)
                        {
                            var newProductCategories = AddNotSendToDisCategoryToProduct(productUniqueId, inggredient.ProductCategories, cdmFacade);
                            // Each unique id appears once in productsNotAuthorized, even when two
                            // ingredients share that id.
                            productCategoriesModifyDictionary.Add(productUniqueId, newProductCategories);
                            inggredient.ProductCategories = newProductCategories;
                        }
                    }

                    // When activating, the current common's ingredients get the same category
                    // array, so the CDM service is not called a second time for the same product.
                    if (isActivatePrescription)
                    {
                        foreach (Guid productUniqueId in prescription.Common.Compound.Composition.Where(ing => string.IsNullOrEmpty(ing.ProductIdentifier) == false && ing.ProductUniqueId != Guid.Empty && issues.Any(issue => issue.Text.Contains(ing.ProductIdentifier))).Select(ing => ing.ProductUniqueId).ToList())
                        {
                            var inggredient = prescription.Common.Compound.Composition.FirstOrDefault(i => i.ProductUniqueId == productUniqueId);
                            if (inggredient != null)
                            {
                                if (productCategoriesModifyDictionary.ContainsKey(productUniqueId))
                                {
                                    inggredient.ProductCategories = productCategoriesModifyDictionary[productUniqueId];
                                }
                                else
                                {
                                    // Products found only in the current common still get a
                                    // category, which also calls the CDM service.
                                    inggredient.ProductCategories = AddNotSendToDisCategoryToProduct(productUniqueId, inggredient.ProductCategories, cdmFacade);
                                }

                            }
                        }
                    }
                }
                else
                {
                    var prescriptionProductUniqueId = isActivatePrescription ? prescription.OriginalCommon.ProductUniqueId : prescription.Common.ProductUniqueId;
                    var productCategories = isActivatePrescription ? prescription.OriginalCommon.ProductCategories : prescription.Common.ProductCategories;

                    // A missing or empty product id leaves the categories unchanged and makes no
                    // CDM call.
                    if (prescriptionProductUniqueId != null && prescriptionProductUniqueId.Value != Guid.Empty)
                    {
                        var newProductCategories = AddNotSendToDisCategoryToProduct(prescriptionProductUniqueId.Value, productCategories, cdmFacade);

                        if (isActivatePrescription)
                        {
                            prescription.OriginalCommon.ProductCategories = newProductCategories;
                        }

                        // The current common is updated only when it still holds the same product;
                        // a product that was changed keeps its own categories.
                        if (prescription.Common.ProductUniqueId == prescriptionProductUniqueId)
                        {
                            prescription.Common.ProductCategories = newProductCategories;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Add not sent to DIS product category to existing product categories
        /// </summary>
        /// <param name="productUniqueId"></param>
        /// <param name="productCategories"></param>
        /// <param name="cdmFacade"></param>
        /// <returns></returns>
        public static ProductCategoryDataContract[] AddNotSendToDisCategoryToProduct(Guid productUniqueId, ProductCategoryDataContract[] productCategories, IPharmacyCdmServiceSimpleClient cdmFacade)
        {
            // The NotSendToDis category is saved through the CDM service before being added to the
            // returned array, so the save happens even if the caller drops the result.
            var productCategoryToCreate = new ProductCategoryDataContract
            {
                Category = ProductCategory.NotSentToDis,
                ProductUniqueId = productUniqueId
            };
            cdmFacade.CreateOrUpdateInSilenceModeProductCategory((new Request<ProductCategoryDataContract>
            {
                DataContract = productCategoryToCreate
            }));
            // A null input gives a one-element array. Otherwise a new array is built and the input
            // array is not changed.
            if (productCategories == null)
            {
                productCategories = new[] { productCategoryToCreate };
            }
            else
            {
                var categories = new System.Collections.Generic.List<Infrastructure.DataContract.CDM.ProductCategoryDataContract>();
                categories.AddRange(productCategories);
                // The category is appended even if it is already present, so calling this twice
                // gives a duplicate NotSendToDis entry.
                categories.Add(productCategoryToCreate);
                productCategories = categories.ToArray();
            }

            return productCategories;
        }
    }
}
