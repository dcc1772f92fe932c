/*
 * A client-side proxy for a remote professional-service contract. Each public method passes its
 * typed request, together with the matching operation of the channel supplied by the base
 * CredentialChannel, to the inherited Execute helper, and returns that helper's typed response
 * unchanged. The class keeps no state of its own: the channel, the endpoint, the credentials and
 * the call-manager factory all live in the base class. The EndPointAddress property reads and
 * writes the base endpoint's address. The operations cover professional-service records, attached
 * images, drug utilization review and vigilance lookups.
 */
using Infrastructure.Common.Service;
using Infrastructure.DataContract.Message;
using Infrastructure.Interface;
using Pharmacy.DataContract.Prescription;
using System;

namespace Infrastructure.Proxy
{
	/// <summary>
	/// Internal, so only code in this assembly can name the class; other code reaches it through
	/// the three interfaces it implements.
	/// </summary>
	internal class ProfessionalServiceClient : CredentialChannel<IProfessionalServiceClientChannel>, Infrastructure.Interface.IEndPointAddress, Infrastructure.Interface.IProfessionalService, Infrastructure.Interface.IRequestResponseService
	{
		/// <summary>
		/// Hands both dependencies straight to the base class without keeping a copy; the call
		/// manager arrives as a factory delegate, not as an instance.
		/// </summary>
		public ProfessionalServiceClient(Func<Infrastructure.Common.Interfaces.IServiceCallManager> serviceCallManagerFactory, Infrastructure.Common.Interfaces.IServiceCredentialProvider serviceCredential) : base(serviceCallManagerFactory, serviceCredential)
		{
		}

		/// <summary>
		/// Passes through to the inherited Endpoint, so reads and writes act on the EndpointAddress
		/// the base class holds; nothing is validated here.
		/// </summary>
		public System.ServiceModel.EndpointAddress EndPointAddress
		{
			get
			{
				return this.Endpoint.Address;
			}
			set
			{
				this.Endpoint.Address = value;
			}
		}

		/// <summary>
		/// Every operation follows this pattern. The explicit type arguments to Execute repeat the
		/// operation's request and response types, so a signature change on the channel interface
		/// must be matched in the method signature and in both type arguments, or the call stops
		/// compiling. Channel is read when the method-group delegate is created, before Execute
		/// runs.
		/// </summary>
		public Response<bool> AddAttachedImages(Request<Pharmacy.DataContract.ProfessionalService.ProfessionalServiceAttachedImagesDataContract> request)
		{
			return Execute<Request<Pharmacy.DataContract.ProfessionalService.ProfessionalServiceAttachedImagesDataContract>, Response<bool>>(Channel.AddAttachedImages, request);
		}
		
		/// <summary>
		/// Like AddAttachedImages, but takes a list contract so one call covers several
		/// professional services; the service answers with a single bool for the whole list.
		/// </summary>
		public Response<bool> AddAttachedImagesToMultipleProfessionalServices(Request<Pharmacy.DataContract.ProfessionalService.ProfessionalServiceAttachedImagesDataContractList> request)
		{
			return Execute<Request<Pharmacy.DataContract.ProfessionalService.ProfessionalServiceAttachedImagesDataContractList>, Response<bool>>(Channel.AddAttachedImagesToMultipleProfessionalServices, request);
		}
		
		/// <summary>
		/// Its payload type is EmptyDataContract, so the request carries nothing beyond the Request
		/// wrapper itself.
		/// </summary>
		public Response<bool> CheckIsVigilanceOffline(Request<Infrastructure.DataContract.Common.EmptyDataContract> request)
		{
			return Execute<Request<Infrastructure.DataContract.Common.EmptyDataContract>, Response<bool>>(Channel.CheckIsVigilanceOffline, request);
		}
		
		/// <summary>
		/// Answers with a full ProfessionalServiceDataContract rather than a bool, so callers take
		/// the created record from the response.
		/// </summary>
		public Response<Pharmacy.DataContract.ProfessionalService.ProfessionalServiceDataContract> CreateProfessionalService(Request<Pharmacy.DataContract.ProfessionalService.ProfessionalServiceDataContract> request)
		{
			return Execute<Request<Pharmacy.DataContract.ProfessionalService.ProfessionalServiceDataContract>, Response<Pharmacy.DataContract.ProfessionalService.ProfessionalServiceDataContract>>(Channel.CreateProfessionalService, request);
		}
		
		/// <summary>
		/// Takes only the base contract type, so any DataContractBase-derived value can be sent;
		/// the response payload is empty.
		/// </summary>
		public Response<Infrastructure.DataContract.Common.EmptyDataContract> DeleteProfessionalService(Request<Infrastructure.DataContract.DataContractBase> request)
		{
			return Execute<Request<Infrastructure.DataContract.DataContractBase>, Response<Infrastructure.DataContract.Common.EmptyDataContract>>(Channel.DeleteProfessionalService, request);
		}
		
		public Response<Infrastructure.DataContract.Common.EmptyDataContract> DetachImages(Request<Pharmacy.DataContract.ProfessionalService.ProfessionalServiceAttachedImagesDataContract> request)
		{
			return Execute<Request<Pharmacy.DataContract.ProfessionalService.ProfessionalServiceAttachedImagesDataContract>, Response<Infrastructure.DataContract.Common.EmptyDataContract>>(Channel.DetachImages, request);
		}
		
		/// <summary>
		/// Takes a prescription contract, unlike the three Request…DrugUtilizationReview methods,
		/// which take DUR request contracts.
		/// </summary>
		public Response<Pharmacy.DataContract.DUR.DURAlertsInfoContract> GetDrugUtilizationReviewAlerts(Request<Pharmacy.DataContract.Prescription.PrescriptionServiceDataContract> request)
		{
			return Execute<Request<Pharmacy.DataContract.Prescription.PrescriptionServiceDataContract>, Response<Pharmacy.DataContract.DUR.DURAlertsInfoContract>>(Channel.GetDrugUtilizationReviewAlerts, request);
		}
		
		public Response<Pharmacy.DataContract.Vigilance.MonographCountResultDataContract> GetMonographCount(Request<Pharmacy.DataContract.Vigilance.MonographDIN> request)
		{
			return Execute<Request<Pharmacy.DataContract.Vigilance.MonographDIN>, Response<Pharmacy.DataContract.Vigilance.MonographCountResultDataContract>>(Channel.GetMonographCount, request);
		}
		
		public Response<Pharmacy.DataContract.ProfessionalService.ProfessionalServiceInputDataContract> GetProfessionalServiceInput(Request<Pharmacy.DataContract.ProfessionalService.ProfessionalServiceInputParamDataContract> request)
		{
			return Execute<Request<Pharmacy.DataContract.ProfessionalService.ProfessionalServiceInputParamDataContract>, Response<Pharmacy.DataContract.ProfessionalService.ProfessionalServiceInputDataContract>>(Channel.GetProfessionalServiceInput, request);
		}
		
		public Response<Pharmacy.DataContract.ProfessionalService.ProfessionalServicesDataContract> GetProfessionalServices(Request<Pharmacy.DataContract.ProfessionalService.GetProfessionalServicesDataContract> request)
		{
			return Execute<Request<Pharmacy.DataContract.ProfessionalService.GetProfessionalServicesDataContract>, Response<Pharmacy.DataContract.ProfessionalService.ProfessionalServicesDataContract>>(Channel.GetProfessionalServices, request);
		}
		
		/// <summary>
		/// Returns the count as a plain int payload and uses the same base-contract request type as
		/// ReadProfessionalService and DeleteProfessionalService.
		/// </summary>
		public Response<int> GetProfessionalServicesCount(Request<Infrastructure.DataContract.DataContractBase> request)
		{
			return Execute<Request<Infrastructure.DataContract.DataContractBase>, Response<int>>(Channel.GetProfessionalServicesCount, request);
		}
		
		public Response<Pharmacy.DataContract.DUR.SessionKeyDataContract> GetRxVigilanceSessionKey(Request<Pharmacy.DataContract.DUR.SessionKeyType> request)
		{
			return Execute<Request<Pharmacy.DataContract.DUR.SessionKeyType>, Response<Pharmacy.DataContract.DUR.SessionKeyDataContract>>(Channel.GetRxVigilanceSessionKey, request);
		}
		
		/// <summary>
		/// The payload is an array of file descriptions; whether it can come back null or empty
		/// depends on the service.
		/// </summary>
		public Response<Pharmacy.DataContract.File.FileInfoDataContract[]> ReadAttachedImages(Request<Pharmacy.DataContract.File.ReadAttachedImageParameterDataContract> request)
		{
			return Execute<Request<Pharmacy.DataContract.File.ReadAttachedImageParameterDataContract>, Response<Pharmacy.DataContract.File.FileInfoDataContract[]>>(Channel.ReadAttachedImages, request);
		}
		
		public Response<Pharmacy.DataContract.ProfessionalService.ProfessionalServiceDataContract> ReadProfessionalService(Request<Infrastructure.DataContract.DataContractBase> request)
		{
			return Execute<Request<Infrastructure.DataContract.DataContractBase>, Response<Pharmacy.DataContract.ProfessionalService.ProfessionalServiceDataContract>>(Channel.ReadProfessionalService, request);
		}
		
		/// <summary>
		/// The complete, custom and partial review calls all return DURDataContract and differ only
		/// in their request contract.
		/// </summary>
		public Response<Pharmacy.DataContract.DUR.DURDataContract> RequestCompleteDrugUtilizationReview(Request<Pharmacy.DataContract.DUR.CompleteDURRequestDataContract> request)
		{
			return Execute<Request<Pharmacy.DataContract.DUR.CompleteDURRequestDataContract>, Response<Pharmacy.DataContract.DUR.DURDataContract>>(Channel.RequestCompleteDrugUtilizationReview, request);
		}
		
		public Response<Pharmacy.DataContract.DUR.DURDataContract> RequestCustomDrugUtilizationReview(Request<Pharmacy.DataContract.DUR.DURRequestDataContract> request)
		{
			return Execute<Request<Pharmacy.DataContract.DUR.DURRequestDataContract>, Response<Pharmacy.DataContract.DUR.DURDataContract>>(Channel.RequestCustomDrugUtilizationReview, request);
		}
		
		public Response<Pharmacy.DataContract.DUR.DURDataContract> RequestPartialDrugUtilizationReview(Request<Pharmacy.DataContract.DUR.PartialDURRequestDataContract> request)
		{
			return Execute<Request<Pharmacy.DataContract.DUR.PartialDURRequestDataContract>, Response<Pharmacy.DataContract.DUR.DURDataContract>>(Channel.RequestPartialDrugUtilizationReview, request);
		}
		
		/// <summary>
		/// Unlike CreateProfessionalService, the update answers with the base contract type, not
		/// the full professional-service contract.
		/// </summary>
		public Response<Infrastructure.DataContract.DataContractBase> UpdateProfessionalService(Request<Pharmacy.DataContract.ProfessionalService.ProfessionalServiceDataContract> request)
		{
			return Execute<Request<Pharmacy.DataContract.ProfessionalService.ProfessionalServiceDataContract>, Response<Infrastructure.DataContract.DataContractBase>>(Channel.UpdateProfessionalService, request);
		}
	}
}
