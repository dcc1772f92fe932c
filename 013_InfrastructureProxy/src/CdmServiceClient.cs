/*
 * Client-side proxy for the CDM service contract: each operation shown takes a typed Request,
 * hands the matching operation of the channel to the inherited Execute helper together with that
 * request, and returns Execute's Response without touching it. None of these methods adds
 * validation, retries or state of its own. Any behavior around a call therefore comes from the
 * CredentialChannel base, which is built from the two constructor arguments. The only state read
 * or written here is the endpoint address, exposed through EndPointAddress so callers can point
 * the proxy at another host.
 */
using System;
using System.Collections.Generic;
using Infrastructure.DataContract.Common;
using Infrastructure.Interface;
using Infrastructure.Common.Service;
using Infrastructure.DataContract.Message;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract;
using Infrastructure.Common.Interfaces;
using System.ServiceModel;

namespace Infrastructure.Proxy
{
    internal partial class CdmServiceClient: CredentialChannel<ICdmServiceClientChannel>, IEndPointAddress, ICdmService, IRequestResponseService
    {
        /// <summary>
        /// Both dependencies go straight to CredentialChannel and nothing is stored here. The call
        /// manager arrives as a factory rather than an instance, so the base, not this constructor,
        /// controls when that factory is invoked.
        /// </summary>
        public CdmServiceClient(Func<IServiceCallManager> serviceCallManagerFactory, IServiceCredentialProvider serviceCredential)
            :base(serviceCallManagerFactory, serviceCredential)
        {
        }
        
        /// <summary>
        /// Lets callers read or redirect the address through IEndPointAddress without knowing the
        /// channel type. Both accessors work directly on the base's Endpoint.Address, so this class
        /// keeps no copy and a set is visible to the next get.
        /// </summary>
        public EndpointAddress EndPointAddress
        {
            get { return this.Endpoint.Address; }
            set { this.Endpoint.Address = value; }
        }

        
        /// <summary>
        /// Channel.ActivateCompoundRecipe is passed as a method group, so C# builds a delegate
        /// bound to the channel instance that Channel returns at this call. Execute's type
        /// arguments are inferred from that delegate and the request: here
        /// CompoundRecipeActivationDataContract goes in and EmptyDataContract comes out. Every
        /// method below follows this pattern; only the types change.
        /// </summary>
        public Response<EmptyDataContract> ActivateCompoundRecipe(Request<CompoundRecipeActivationDataContract> request)
        {
            return this.Execute(Channel.ActivateCompoundRecipe, request);
        }

        /// <summary>
        /// The request body is a bare Guid, and the EmptyDataContract result means the caller gets
        /// no payload back, only the Response itself.
        /// </summary>
        public Response<EmptyDataContract> ActivateDeactivationPack(Request<System.Guid> request)
        {
            return this.Execute(Channel.ActivateDeactivationPack, request);
        }

        /// <summary>
        /// A single Guid goes in and an array of ProductsGroupPackDataContract comes out. That
        /// pairing is fixed by the signature of the channel operation, so a mismatch with this
        /// method's return type fails at compile time, not at run time.
        /// </summary>
        public Response<ProductsGroupPackDataContract[]> AddAllGenericToProductsGroup(Request<System.Guid> request)
        {
            return this.Execute(Channel.AddAllGenericToProductsGroup, request);
        }

        /// <summary>
        /// Results come back as a plain string array rather than typed contracts, and the proxy
        /// passes them on without inspecting or converting them.
        /// </summary>
        public Response<string[]> BatchCreateInventoryDevices(Request<BatchCreateInventoryDeviceDataContract> request)
        {
            return this.Execute(Channel.BatchCreateInventoryDevices, request);
        }

        /// <summary>
        /// The int result is returned as Execute produced it. Nothing in this proxy checks its
        /// range or sign.
        /// </summary>
        public Response<int> BatchUpdate(Request<ProductBatchUpdateDataContract> request)
        {
            return this.Execute(Channel.BatchUpdate, request);
        }

        /// <summary>
        /// This operation returns a List while others return arrays. The collection type is
        /// dictated by the channel operation's return type, because Execute's result type is
        /// inferred from the delegate rather than chosen here.
        /// </summary>
        public Response<List<ProductBatchUpdateResultDataContract>> BatchUpdateSearch(Request<BatchUpdateSearchDataContract> request)
        {
            return this.Execute(Channel.BatchUpdateSearch, request);
        }

        /// <summary>
        /// The pricing input and result are both dedicated contracts. The proxy computes nothing
        /// itself and only forwards the call.
        /// </summary>
        public Response<PricingCalculationResultDataContract> CalculatePricing(Request<PricingCalculationDataContract> request)
        {
            return this.Execute(Channel.CalculatePricing, request);
        }

        /// <summary>
        /// This starts the CanResetToDefault family. Each member takes a Request whose body is
        /// typed as the general DataContractBase rather than a specific contract, and each returns
        /// Response&lt;bool&gt;. Every client name is identical to its channel operation name, used
        /// as it stands, because the method group must name an existing member of
        /// ICdmServiceClientChannel.
        /// </summary>
        public Response<bool> CanResetToDefaulCascadeHealthProfessionalMeta(Request<DataContractBase> request)
        {
            return this.Execute(Channel.CanResetToDefaulCascadeHealthProfessionalMeta, request);
        }

        public Response<bool> CanResetToDefaulCascadePackMeta(Request<DataContractBase> request)
        {
            return this.Execute(Channel.CanResetToDefaulCascadePackMeta, request);
        }

        public Response<bool> CanResetToDefaulCascadeProductMeta(Request<DataContractBase> request)
        {
            return this.Execute(Channel.CanResetToDefaulCascadeProductMeta, request);
        }

        /// <summary>
        /// The remaining queries spell the prefix as CanResetToDefault and have the same shape: a
        /// DataContractBase request and a bool response.
        /// </summary>
        public Response<bool> CanResetToDefaultCascadePriceByQuantity(Request<DataContractBase> request)
        {
            return this.Execute(Channel.CanResetToDefaultCascadePriceByQuantity, request);
        }

        public Response<bool> CanResetToDefaultCompoundRecipe(Request<DataContractBase> request)
        {
            return this.Execute(Channel.CanResetToDefaultCompoundRecipe, request);
        }

        public Response<bool> CanResetToDefaultCompoundRecipeIngredient(Request<DataContractBase> request)
        {
            return this.Execute(Channel.CanResetToDefaultCompoundRecipeIngredient, request);
        }

        public Response<bool> CanResetToDefaultEstablishment(Request<DataContractBase> request)
        {
            return this.Execute(Channel.CanResetToDefaultEstablishment, request);
        }

        public Response<bool> CanResetToDefaultFeeSession(Request<DataContractBase> request)
        {
            return this.Execute(Channel.CanResetToDefaultFeeSession, request);
        }

        public Response<bool> CanResetToDefaultHealthProfessional(Request<DataContractBase> request)
        {
            return this.Execute(Channel.CanResetToDefaultHealthProfessional, request);
        }

        public Response<bool> CanResetToDefaultHealthProfessionalConfiguration(Request<DataContractBase> request)
        {
            return this.Execute(Channel.CanResetToDefaultHealthProfessionalConfiguration, request);
        }

        public Response<bool> CanResetToDefaultHealthProfessionalLicense(Request<DataContractBase> request)
        {
            return this.Execute(Channel.CanResetToDefaultHealthProfessionalLicense, request);
        }

        public Response<bool> CanResetToDefaultHealthProfessionalRestriction(Request<DataContractBase> request)
        {
            return this.Execute(Channel.CanResetToDefaultHealthProfessionalRestriction, request);
        }

        public Response<bool> CanResetToDefaultHealthProfessionalSpecialty(Request<DataContractBase> request)
        {
            return this.Execute(Channel.CanResetToDefaultHealthProfessionalSpecialty, request);
        }

        /// <summary>
        /// The pack-related queries follow. Each is a separate channel operation, so the same
        /// DataContractBase body is answered by whichever operation is called, not by inspecting
        /// its type here.
        /// </summary>
        public Response<bool> CanResetToDefaultPack(Request<DataContractBase> request)
        {
            return this.Execute(Channel.CanResetToDefaultPack, request);
        }

        public Response<bool> CanResetToDefaultPackConfiguration(Request<DataContractBase> request)
        {
            return this.Execute(Channel.CanResetToDefaultPackConfiguration, request);
        }

        public Response<bool> CanResetToDefaultPackSize(Request<DataContractBase> request)
        {
            return this.Execute(Channel.CanResetToDefaultPackSize, request);
        }

        public Response<bool> CanResetToDefaultPackThirdPartyCoverage(Request<DataContractBase> request)
        {
            return this.Execute(Channel.CanResetToDefaultPackThirdPartyCoverage, request);
        }

        public Response<bool> CanResetToDefaultPrice(Request<DataContractBase> request)
        {
            return this.Execute(Channel.CanResetToDefaultPrice, request);
        }

        public Response<bool> CanResetToDefaultPricingGrid(Request<DataContractBase> request)
        {
            return this.Execute(Channel.CanResetToDefaultPricingGrid, request);
        }

        public Response<bool> CanResetToDefaultPricingPolicy(Request<DataContractBase> request)
        {
            return this.Execute(Channel.CanResetToDefaultPricingPolicy, request);
        }

        /// <summary>
        /// The product-related queries run through ProductWarningCode below. Adding another query
        /// means adding the operation to the channel interface first; otherwise the method group
        /// here will not compile.
        /// </summary>
        public Response<bool> CanResetToDefaultProduct(Request<DataContractBase> request)
        {
            return this.Execute(Channel.CanResetToDefaultProduct, request);
        }

        public Response<bool> CanResetToDefaultProductCategory(Request<DataContractBase> request)
        {
            return this.Execute(Channel.CanResetToDefaultProductCategory, request);
        }

        public Response<bool> CanResetToDefaultProductClassification(Request<DataContractBase> request)
        {
            return this.Execute(Channel.CanResetToDefaultProductClassification, request);
        }

        public Response<bool> CanResetToDefaultProductConfiguration(Request<DataContractBase> request)
        {
            return this.Execute(Channel.CanResetToDefaultProductConfiguration, request);
        }

        public Response<bool> CanResetToDefaultProductIdentifier(Request<DataContractBase> request)
        {
            return this.Execute(Channel.CanResetToDefaultProductIdentifier, request);
        }

        public Response<bool> CanResetToDefaultProductImage(Request<DataContractBase> request)
        {
            return this.Execute(Channel.CanResetToDefaultProductImage, request);
        }

        public Response<bool> CanResetToDefaultProductIngredient(Request<DataContractBase> request)
        {
            return this.Execute(Channel.CanResetToDefaultProductIngredient, request);
        }

        public Response<bool> CanResetToDefaultProductSig(Request<DataContractBase> request)
        {
            return this.Execute(Channel.CanResetToDefaultProductSig, request);
        }

        public Response<bool> CanResetToDefaultProductThirdPartyCoverage(Request<DataContractBase> request)
        {
            return this.Execute(Channel.CanResetToDefaultProductThirdPartyCoverage, request);
        }

        public Response<bool> CanResetToDefaultProductThirdPartyProgram(Request<DataContractBase> request)
        {
            return this.Execute(Channel.CanResetToDefaultProductThirdPartyProgram, request);
        }

        public Response<bool> CanResetToDefaultProductThirdPartySpecialConsideration(Request<DataContractBase> request)
        {
            return this.Execute(Channel.CanResetToDefaultProductThirdPartySpecialConsideration, request);
        }

        public Response<bool> CanResetToDefaultProductWarningCode(Request<DataContractBase> request)
        {
            return this.Execute(Channel.CanResetToDefaultProductWarningCode, request);
        }

        /// <summary>
        /// The role checks go through the same Execute path as the product and pack checks, with no
        /// special handling for access-related calls.
        /// </summary>
        public Response<bool> CanResetToDefaultRole(Request<DataContractBase> request)
        {
            return this.Execute(Channel.CanResetToDefaultRole, request);
        }

        public Response<bool> CanResetToDefaultRoleAccess(Request<DataContractBase> request)
        {
            return this.Execute(Channel.CanResetToDefaultRoleAccess, request);
        }

        public Response<bool> CanResetToDefaultSig(Request<DataContractBase> request)
        {
            return this.Execute(Channel.CanResetToDefaultSig, request);
        }

        /// <summary>
        /// Like the activation calls, this returns EmptyDataContract, so the caller receives no
        /// payload. Whatever the ChangeOwnershipDataContract holds is sent unchanged.
        /// </summary>
        public Response<EmptyDataContract> ChangeOwnership(Request<ChangeOwnershipDataContract> request)
        {
            return this.Execute(Channel.ChangeOwnership, request);
        }
    }
}
