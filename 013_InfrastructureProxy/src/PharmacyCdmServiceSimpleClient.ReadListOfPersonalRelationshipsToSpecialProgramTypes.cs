/*
 * Forwards list reads to the pharmacy CDM service through a System.ServiceModel client held in the
 * shared _client field. Each method takes a GuidListDataContract and returns an array of one data
 * contract type. Each follows one fixed sequence: return null when _userContextSensitive is not
 * active, let ServiceRepair<IPharmacyCdmService>.AutoRepair act on _client and _container, run the
 * typed service operation through ServiceRepair.Execute with the request wrapped in Request<T>,
 * check the context again, then return DataContract from the Response<T>. Both ServiceRepair calls
 * receive _client by reference, so they can replace the instance that later calls on this class
 * use.
 */
using System.ServiceModel;
using System.ServiceModel.Description;
using Unity;

using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Message;
using Infrastructure.Common.Service;
using Infrastructure.Interface;
using Infrastructure.DataContract;
using Infrastructure.Common.Context;


using Infrastructure.DataContract.CDM;


namespace Infrastructure.Proxy
{
    public partial class PharmacyCdmServiceSimpleClient : IPharmacyCdmServiceSimpleClient, IEndPointAddress, ISimpleClientUpdatableUserContext
    {
        /// <summary>
        /// Reads personal relationships for the GUIDs in request, using the guard, repair, execute
        /// and recheck sequence that every other method in this class repeats with only the types
        /// and the operation changed.
        /// </summary>
        public PersonalRelationshipDataContract[] ReadListOfPersonalRelationships(GuidListDataContract request)
            {
                // Returns null before any remote call is made, so no request leaves the client
                // while the user context is inactive.
                if (!_userContextSensitive.IsActive)
                    return null;

                // Runs before the delegate on the next line is created, so that delegate binds to
                // whichever client instance the field holds after this step.
                ServiceRepair<IPharmacyCdmService>.AutoRepair(ref this._client, this._container, false);
                // Execute gets the field by reference, the container, a delegate over the client's
                // ReadListOfPersonalRelationships operation, and the caller's list wrapped in a
                // new Request. The request is not checked for null here, so a null list is wrapped
                // and passed on as is.
                var callResponse = ServiceRepair<IPharmacyCdmService>.Execute(ref this._client, this._container, new ExecuteServiceCallDelegate<Request<GuidListDataContract>, Response<PersonalRelationshipDataContract[]>>(this._client.ReadListOfPersonalRelationships), new Request<GuidListDataContract> { DataContract = request }, true);

                // The context is checked again so that a response arriving after it became
                // inactive is dropped. A null return can therefore mean the context was inactive
                // either before or after the call.
                if (!_userContextSensitive.IsActive)
                    return null;

                // Only the payload array reaches the caller; the Response wrapper itself is not
                // returned.
                return callResponse.DataContract;
            }
        /// <summary>
        /// Reads price-by-quantity entries for the given GUIDs; the service result arrives as
        /// Response&lt;PriceByQuantityDataContract[]&gt; and is unwrapped after the second context
        /// check.
        /// </summary>
        public PriceByQuantityDataContract[] ReadListOfPriceByQuantities(GuidListDataContract request)
            {
                if (!_userContextSensitive.IsActive)
                    return null;

                ServiceRepair<IPharmacyCdmService>.AutoRepair(ref this._client, this._container, false);
                var callResponse = ServiceRepair<IPharmacyCdmService>.Execute(ref this._client, this._container, new ExecuteServiceCallDelegate<Request<GuidListDataContract>, Response<PriceByQuantityDataContract[]>>(this._client.ReadListOfPriceByQuantities), new Request<GuidListDataContract> { DataContract = request }, true);

                if (!_userContextSensitive.IsActive)
                    return null;

                return callResponse.DataContract;
            }
        /// <summary>
        /// Reads prices for the given GUIDs through the client's ReadListOfPrices operation,
        /// returning null instead of the result whenever the user context is inactive.
        /// </summary>
        public PriceDataContract[] ReadListOfPrices(GuidListDataContract request)
            {
                if (!_userContextSensitive.IsActive)
                    return null;

                ServiceRepair<IPharmacyCdmService>.AutoRepair(ref this._client, this._container, false);
                var callResponse = ServiceRepair<IPharmacyCdmService>.Execute(ref this._client, this._container, new ExecuteServiceCallDelegate<Request<GuidListDataContract>, Response<PriceDataContract[]>>(this._client.ReadListOfPrices), new Request<GuidListDataContract> { DataContract = request }, true);

                if (!_userContextSensitive.IsActive)
                    return null;

                return callResponse.DataContract;
            }
        /// <summary>
        /// Reads pricing grids for the given GUIDs; AutoRepair runs first so the Execute delegate
        /// targets the client instance present after repair.
        /// </summary>
        public PricingGridDataContract[] ReadListOfPricingGrids(GuidListDataContract request)
            {
                if (!_userContextSensitive.IsActive)
                    return null;

                ServiceRepair<IPharmacyCdmService>.AutoRepair(ref this._client, this._container, false);
                var callResponse = ServiceRepair<IPharmacyCdmService>.Execute(ref this._client, this._container, new ExecuteServiceCallDelegate<Request<GuidListDataContract>, Response<PricingGridDataContract[]>>(this._client.ReadListOfPricingGrids), new Request<GuidListDataContract> { DataContract = request }, true);

                if (!_userContextSensitive.IsActive)
                    return null;

                return callResponse.DataContract;
            }
        /// <summary>
        /// Reads pricing policies for the given GUIDs, wrapping the list in
        /// Request&lt;GuidListDataContract&gt; and returning the array carried by
        /// Response&lt;PricingPolicyDataContract[]&gt;.
        /// </summary>
        public PricingPolicyDataContract[] ReadListOfPricingPolicies(GuidListDataContract request)
            {
                if (!_userContextSensitive.IsActive)
                    return null;

                ServiceRepair<IPharmacyCdmService>.AutoRepair(ref this._client, this._container, false);
                var callResponse = ServiceRepair<IPharmacyCdmService>.Execute(ref this._client, this._container, new ExecuteServiceCallDelegate<Request<GuidListDataContract>, Response<PricingPolicyDataContract[]>>(this._client.ReadListOfPricingPolicies), new Request<GuidListDataContract> { DataContract = request }, true);

                if (!_userContextSensitive.IsActive)
                    return null;

                return callResponse.DataContract;
            }
        /// <summary>
        /// Reads printing templates for the given GUIDs via ReadListOfPrintingTemplates; a context
        /// that goes inactive during the call makes the method return null and drop the response.
        /// </summary>
        public PrintingTemplateDataContract[] ReadListOfPrintingTemplates(GuidListDataContract request)
            {
                if (!_userContextSensitive.IsActive)
                    return null;

                ServiceRepair<IPharmacyCdmService>.AutoRepair(ref this._client, this._container, false);
                var callResponse = ServiceRepair<IPharmacyCdmService>.Execute(ref this._client, this._container, new ExecuteServiceCallDelegate<Request<GuidListDataContract>, Response<PrintingTemplateDataContract[]>>(this._client.ReadListOfPrintingTemplates), new Request<GuidListDataContract> { DataContract = request }, true);

                if (!_userContextSensitive.IsActive)
                    return null;

                return callResponse.DataContract;
            }
        /// <summary>
        /// Reads product categories for the given GUIDs, passing the caller's GuidListDataContract
        /// to the service without checking or copying it here.
        /// </summary>
        public ProductCategoryDataContract[] ReadListOfProductCategories(GuidListDataContract request)
            {
                if (!_userContextSensitive.IsActive)
                    return null;

                ServiceRepair<IPharmacyCdmService>.AutoRepair(ref this._client, this._container, false);
                var callResponse = ServiceRepair<IPharmacyCdmService>.Execute(ref this._client, this._container, new ExecuteServiceCallDelegate<Request<GuidListDataContract>, Response<ProductCategoryDataContract[]>>(this._client.ReadListOfProductCategories), new Request<GuidListDataContract> { DataContract = request }, true);

                if (!_userContextSensitive.IsActive)
                    return null;

                return callResponse.DataContract;
            }
        /// <summary>
        /// Reads product classifications for the given GUIDs; like the other reads, it returns no
        /// data while the user context is inactive.
        /// </summary>
        public ProductClassificationDataContract[] ReadListOfProductClassifications(GuidListDataContract request)
            {
                if (!_userContextSensitive.IsActive)
                    return null;

                ServiceRepair<IPharmacyCdmService>.AutoRepair(ref this._client, this._container, false);
                var callResponse = ServiceRepair<IPharmacyCdmService>.Execute(ref this._client, this._container, new ExecuteServiceCallDelegate<Request<GuidListDataContract>, Response<ProductClassificationDataContract[]>>(this._client.ReadListOfProductClassifications), new Request<GuidListDataContract> { DataContract = request }, true);

                if (!_userContextSensitive.IsActive)
                    return null;

                return callResponse.DataContract;
            }
        /// <summary>
        /// Reads product identifiers for the given GUIDs through ReadListOfProductIdentifiers and
        /// hands back only the DataContract array from the response.
        /// </summary>
        public ProductIdentifierDataContract[] ReadListOfProductIdentifiers(GuidListDataContract request)
            {
                if (!_userContextSensitive.IsActive)
                    return null;

                ServiceRepair<IPharmacyCdmService>.AutoRepair(ref this._client, this._container, false);
                var callResponse = ServiceRepair<IPharmacyCdmService>.Execute(ref this._client, this._container, new ExecuteServiceCallDelegate<Request<GuidListDataContract>, Response<ProductIdentifierDataContract[]>>(this._client.ReadListOfProductIdentifiers), new Request<GuidListDataContract> { DataContract = request }, true);

                if (!_userContextSensitive.IsActive)
                    return null;

                return callResponse.DataContract;
            }
        /// <summary>
        /// Reads product images for the given GUIDs; the array comes from
        /// Response&lt;ProductImageDataContract[]&gt; and reaches the caller only if the context is
        /// still active after the call.
        /// </summary>
        public ProductImageDataContract[] ReadListOfProductImages(GuidListDataContract request)
            {
                if (!_userContextSensitive.IsActive)
                    return null;

                ServiceRepair<IPharmacyCdmService>.AutoRepair(ref this._client, this._container, false);
                var callResponse = ServiceRepair<IPharmacyCdmService>.Execute(ref this._client, this._container, new ExecuteServiceCallDelegate<Request<GuidListDataContract>, Response<ProductImageDataContract[]>>(this._client.ReadListOfProductImages), new Request<GuidListDataContract> { DataContract = request }, true);

                if (!_userContextSensitive.IsActive)
                    return null;

                return callResponse.DataContract;
            }
        /// <summary>
        /// Reads product ingredients for the given GUIDs using the shared _client and _container,
        /// both of which the ServiceRepair calls act on by reference.
        /// </summary>
        public ProductIngredientDataContract[] ReadListOfProductIngredients(GuidListDataContract request)
            {
                if (!_userContextSensitive.IsActive)
                    return null;

                ServiceRepair<IPharmacyCdmService>.AutoRepair(ref this._client, this._container, false);
                var callResponse = ServiceRepair<IPharmacyCdmService>.Execute(ref this._client, this._container, new ExecuteServiceCallDelegate<Request<GuidListDataContract>, Response<ProductIngredientDataContract[]>>(this._client.ReadListOfProductIngredients), new Request<GuidListDataContract> { DataContract = request }, true);

                if (!_userContextSensitive.IsActive)
                    return null;

                return callResponse.DataContract;
            }
        /// <summary>
        /// Reads ProductSig entries for the given GUIDs through the client's ReadListOfProductSigs
        /// operation.
        /// </summary>
        public ProductSigDataContract[] ReadListOfProductSigs(GuidListDataContract request)
            {
                if (!_userContextSensitive.IsActive)
                    return null;

                ServiceRepair<IPharmacyCdmService>.AutoRepair(ref this._client, this._container, false);
                var callResponse = ServiceRepair<IPharmacyCdmService>.Execute(ref this._client, this._container, new ExecuteServiceCallDelegate<Request<GuidListDataContract>, Response<ProductSigDataContract[]>>(this._client.ReadListOfProductSigs), new Request<GuidListDataContract> { DataContract = request }, true);

                if (!_userContextSensitive.IsActive)
                    return null;

                return callResponse.DataContract;
            }
        /// <summary>
        /// Reads product third-party coverages for the given GUIDs; a null return means either the
        /// context was inactive or the service supplied a null array.
        /// </summary>
        public ProductThirdPartyCoverageDataContract[] ReadListOfProductThirdPartyCoverages(GuidListDataContract request)
            {
                if (!_userContextSensitive.IsActive)
                    return null;

                ServiceRepair<IPharmacyCdmService>.AutoRepair(ref this._client, this._container, false);
                var callResponse = ServiceRepair<IPharmacyCdmService>.Execute(ref this._client, this._container, new ExecuteServiceCallDelegate<Request<GuidListDataContract>, Response<ProductThirdPartyCoverageDataContract[]>>(this._client.ReadListOfProductThirdPartyCoverages), new Request<GuidListDataContract> { DataContract = request }, true);

                if (!_userContextSensitive.IsActive)
                    return null;

                return callResponse.DataContract;
            }
        /// <summary>
        /// Reads product third-party programs for the given GUIDs, running the service operation
        /// through ServiceRepair.Execute instead of calling the client directly.
        /// </summary>
        public ProductThirdPartyProgramDataContract[] ReadListOfProductThirdPartyPrograms(GuidListDataContract request)
            {
                if (!_userContextSensitive.IsActive)
                    return null;

                ServiceRepair<IPharmacyCdmService>.AutoRepair(ref this._client, this._container, false);
                var callResponse = ServiceRepair<IPharmacyCdmService>.Execute(ref this._client, this._container, new ExecuteServiceCallDelegate<Request<GuidListDataContract>, Response<ProductThirdPartyProgramDataContract[]>>(this._client.ReadListOfProductThirdPartyPrograms), new Request<GuidListDataContract> { DataContract = request }, true);

                if (!_userContextSensitive.IsActive)
                    return null;

                return callResponse.DataContract;
            }
        /// <summary>
        /// Reads product third-party special considerations for the given GUIDs and unwraps
        /// Response&lt;ProductThirdPartySpecialConsiderationDataContract[]&gt;.
        /// </summary>
        public ProductThirdPartySpecialConsiderationDataContract[] ReadListOfProductThirdPartySpecialConsiderations(GuidListDataContract request)
            {
                if (!_userContextSensitive.IsActive)
                    return null;

                ServiceRepair<IPharmacyCdmService>.AutoRepair(ref this._client, this._container, false);
                var callResponse = ServiceRepair<IPharmacyCdmService>.Execute(ref this._client, this._container, new ExecuteServiceCallDelegate<Request<GuidListDataContract>, Response<ProductThirdPartySpecialConsiderationDataContract[]>>(this._client.ReadListOfProductThirdPartySpecialConsiderations), new Request<GuidListDataContract> { DataContract = request }, true);

                if (!_userContextSensitive.IsActive)
                    return null;

                return callResponse.DataContract;
            }
        /// <summary>
        /// Reads product warning codes for the given GUIDs, with the same two user context checks
        /// around the remote call.
        /// </summary>
        public ProductWarningCodeDataContract[] ReadListOfProductWarningCodes(GuidListDataContract request)
            {
                if (!_userContextSensitive.IsActive)
                    return null;

                ServiceRepair<IPharmacyCdmService>.AutoRepair(ref this._client, this._container, false);
                var callResponse = ServiceRepair<IPharmacyCdmService>.Execute(ref this._client, this._container, new ExecuteServiceCallDelegate<Request<GuidListDataContract>, Response<ProductWarningCodeDataContract[]>>(this._client.ReadListOfProductWarningCodes), new Request<GuidListDataContract> { DataContract = request }, true);

                if (!_userContextSensitive.IsActive)
                    return null;

                return callResponse.DataContract;
            }
        /// <summary>
        /// Reads products for the given GUIDs, returning ProductDataContract entries from the
        /// service's ReadListOfProducts operation.
        /// </summary>
        public ProductDataContract[] ReadListOfProducts(GuidListDataContract request)
            {
                if (!_userContextSensitive.IsActive)
                    return null;

                ServiceRepair<IPharmacyCdmService>.AutoRepair(ref this._client, this._container, false);
                // The delegate is typed to the exact request and response pair of this operation,
                // so Execute's generic arguments must match what ReadListOfProducts accepts and
                // returns.
                var callResponse = ServiceRepair<IPharmacyCdmService>.Execute(ref this._client, this._container, new ExecuteServiceCallDelegate<Request<GuidListDataContract>, Response<ProductDataContract[]>>(this._client.ReadListOfProducts), new Request<GuidListDataContract> { DataContract = request }, true);

                if (!_userContextSensitive.IsActive)
                    return null;

                return callResponse.DataContract;
            }
        /// <summary>
        /// Reads professional types for the given GUIDs and returns the array only while the user
        /// context stays active.
        /// </summary>
        public ProfessionalTypeDataContract[] ReadListOfProfessionalTypes(GuidListDataContract request)
            {
                if (!_userContextSensitive.IsActive)
                    return null;

                ServiceRepair<IPharmacyCdmService>.AutoRepair(ref this._client, this._container, false);
                var callResponse = ServiceRepair<IPharmacyCdmService>.Execute(ref this._client, this._container, new ExecuteServiceCallDelegate<Request<GuidListDataContract>, Response<ProfessionalTypeDataContract[]>>(this._client.ReadListOfProfessionalTypes), new Request<GuidListDataContract> { DataContract = request }, true);

                if (!_userContextSensitive.IsActive)
                    return null;

                return callResponse.DataContract;
            }
        /// <summary>
        /// Reads provinces for the given GUIDs through ReadListOfProvinces, following the same
        /// repair-then-execute order as the other methods.
        /// </summary>
        public ProvinceDataContract[] ReadListOfProvinces(GuidListDataContract request)
            {
                if (!_userContextSensitive.IsActive)
                    return null;

                ServiceRepair<IPharmacyCdmService>.AutoRepair(ref this._client, this._container, false);
                var callResponse = ServiceRepair<IPharmacyCdmService>.Execute(ref this._client, this._container, new ExecuteServiceCallDelegate<Request<GuidListDataContract>, Response<ProvinceDataContract[]>>(this._client.ReadListOfProvinces), new Request<GuidListDataContract> { DataContract = request }, true);

                if (!_userContextSensitive.IsActive)
                    return null;

                return callResponse.DataContract;
            }
        /// <summary>
        /// Reads Sig entries for the given GUIDs; this is a separate service operation and result
        /// type from ReadListOfProductSigs above.
        /// </summary>
        public SigDataContract[] ReadListOfSigs(GuidListDataContract request)
            {
                if (!_userContextSensitive.IsActive)
                    return null;

                ServiceRepair<IPharmacyCdmService>.AutoRepair(ref this._client, this._container, false);
                var callResponse = ServiceRepair<IPharmacyCdmService>.Execute(ref this._client, this._container, new ExecuteServiceCallDelegate<Request<GuidListDataContract>, Response<SigDataContract[]>>(this._client.ReadListOfSigs), new Request<GuidListDataContract> { DataContract = request }, true);

                if (!_userContextSensitive.IsActive)
                    return null;

                return callResponse.DataContract;
            }
        /// <summary>
        /// Reads special considerations for the given GUIDs; this is distinct from the product
        /// third-party special considerations read earlier in the class.
        /// </summary>
        public SpecialConsiderationDataContract[] ReadListOfSpecialConsiderations(GuidListDataContract request)
            {
                if (!_userContextSensitive.IsActive)
                    return null;

                ServiceRepair<IPharmacyCdmService>.AutoRepair(ref this._client, this._container, false);
                var callResponse = ServiceRepair<IPharmacyCdmService>.Execute(ref this._client, this._container, new ExecuteServiceCallDelegate<Request<GuidListDataContract>, Response<SpecialConsiderationDataContract[]>>(this._client.ReadListOfSpecialConsiderations), new Request<GuidListDataContract> { DataContract = request }, true);

                if (!_userContextSensitive.IsActive)
                    return null;

                return callResponse.DataContract;
            }
        /// <summary>
        /// Reads special program types for the given GUIDs, using the same guard, repair, execute,
        /// recheck and unwrap sequence as every other read in this class.
        /// </summary>
        public SpecialProgramTypeDataContract[] ReadListOfSpecialProgramTypes(GuidListDataContract request)
            {
                if (!_userContextSensitive.IsActive)
                    return null;

                ServiceRepair<IPharmacyCdmService>.AutoRepair(ref this._client, this._container, false);
                // The true flag passed to Execute is the same in every method here, while
                // AutoRepair above always gets false.
                var callResponse = ServiceRepair<IPharmacyCdmService>.Execute(ref this._client, this._container, new ExecuteServiceCallDelegate<Request<GuidListDataContract>, Response<SpecialProgramTypeDataContract[]>>(this._client.ReadListOfSpecialProgramTypes), new Request<GuidListDataContract> { DataContract = request }, true);

                // Drops the result if the context became inactive while the special program type
                // read was in progress.
                if (!_userContextSensitive.IsActive)
                    return null;

                return callResponse.DataContract;
            }
    }
}
