/*
 * Forwards batch reads to an ICdmService endpoint: each public method takes a
 * GuidListDataContract, wraps it in a Request, and returns the array carried back in the Response.
 * Every method follows the same sequence against three shared fields. It returns null if
 * _userContextSensitive is not active, lets ServiceRepair<ICdmService>.AutoRepair update _client
 * by reference, then runs the call through ServiceRepair<ICdmService>.Execute with a delegate
 * bound to the matching _client operation. Finally it checks the user context again before handing
 * back the payload. Because _client is passed by ref to both helpers, any instance they put into
 * the field is the one later calls in this class use.
 */
using System.ServiceModel;
using Infrastructure.Common;
using Infrastructure.Common.Context;
using Infrastructure.Common.Service;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Message;
using Infrastructure.Interface;
using Unity;
namespace Infrastructure.Proxy
{
    public partial class CdmServiceSimpleClient : ICdmServiceSimpleClient, IEndPointAddress, ISimpleClientUpdatableUserContext
	{
		/// <summary>
		/// Returns null without contacting the service when the user context is inactive before the
		/// call, and also discards the result if the context is inactive after it. Otherwise it
		/// returns whatever array the response carries, with no filtering done here. The request,
		/// even a null one, is passed on unchanged inside the wrapper.
		/// </summary>
		public Infrastructure.DataContract.CDM.AdjudicatorConfigurationDataContract[] ReadListOfAdjudicatorConfigurations(GuidListDataContract request)
		{
			// Checking first means an inactive context never reaches AutoRepair or the service.
			// Because of this, a null result cannot be told apart from a response whose
			// DataContract was itself null.
			if (!_userContextSensitive.IsActive)
				return null;
			// AutoRepair receives _client by reference, so it may replace the field's instance. It
			// has to run before the next statement, because the delegate built there captures
			// this._client at the moment the arguments are evaluated.
			ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
			// C# evaluates arguments left to right, so the delegate is bound to the _client
			// instance present after AutoRepair. The caller's list becomes the DataContract of a
			// new Request, and that is the only property set on it here.
			Response<Infrastructure.DataContract.CDM.AdjudicatorConfigurationDataContract[]> response = ServiceRepair<ICdmService>.Execute<Request<GuidListDataContract>, Response<Infrastructure.DataContract.CDM.AdjudicatorConfigurationDataContract[]>>(ref _client, _container, new ExecuteServiceCallDelegate<Request<GuidListDataContract>, Response<Infrastructure.DataContract.CDM.AdjudicatorConfigurationDataContract[]>>(this._client.ReadListOfAdjudicatorConfigurations), new Request<GuidListDataContract>
			{
				DataContract = request
			}, true);
			// The context can become inactive while the remote call is in progress. This second
			// check then throws away the received data, even though the service has already
			// answered.
			if (!this._userContextSensitive.IsActive)
				return null;
			// The array comes straight from the response. An empty array from the service stays
			// empty and is not turned into null.
			return response.DataContract;
		}
		/// <summary>
		/// Uses the same guard, repair, execute, guard sequence as
		/// ReadListOfAdjudicatorConfigurations. Here the delegate is bound to the service's
		/// ReadListOfAdministrationRoutes operation and the result holds
		/// AdministrationRouteDataContract items.
		/// </summary>
		public Infrastructure.DataContract.CDM.AdministrationRouteDataContract[] ReadListOfAdministrationRoutes(GuidListDataContract request)
		{
			if (!_userContextSensitive.IsActive)
				return null;
			ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
			// Only the delegate target and the generic response type differ from the method above.
			// They must change together, because ExecuteServiceCallDelegate fixes both the request
			// and the response type of the method it wraps.
			Response<Infrastructure.DataContract.CDM.AdministrationRouteDataContract[]> response = ServiceRepair<ICdmService>.Execute<Request<GuidListDataContract>, Response<Infrastructure.DataContract.CDM.AdministrationRouteDataContract[]>>(ref _client, _container, new ExecuteServiceCallDelegate<Request<GuidListDataContract>, Response<Infrastructure.DataContract.CDM.AdministrationRouteDataContract[]>>(this._client.ReadListOfAdministrationRoutes), new Request<GuidListDataContract>
			{
				DataContract = request
			}, true);
			if (!this._userContextSensitive.IsActive)
				return null;
			return response.DataContract;
		}
		/// <summary>
		/// Reads allergen type details for the given ids through the ReadListOfAllergenTypeDetails
		/// operation. It returns null on either inactive-context check.
		/// </summary>
		public Infrastructure.DataContract.CDM.AllergenTypeDetailDataContract[] ReadListOfAllergenTypeDetails(GuidListDataContract request)
		{
			if (!_userContextSensitive.IsActive)
				return null;
			ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
			Response<Infrastructure.DataContract.CDM.AllergenTypeDetailDataContract[]> response = ServiceRepair<ICdmService>.Execute<Request<GuidListDataContract>, Response<Infrastructure.DataContract.CDM.AllergenTypeDetailDataContract[]>>(ref _client, _container, new ExecuteServiceCallDelegate<Request<GuidListDataContract>, Response<Infrastructure.DataContract.CDM.AllergenTypeDetailDataContract[]>>(this._client.ReadListOfAllergenTypeDetails), new Request<GuidListDataContract>
			{
				DataContract = request
			}, true);
			if (!this._userContextSensitive.IsActive)
				return null;
			return response.DataContract;
		}
		/// <summary>
		/// Goes to ReadListOfAllergenTypes, a separate operation from the details read above, even
		/// though it receives the same GuidListDataContract shape.
		/// </summary>
		public Infrastructure.DataContract.CDM.AllergenTypeDataContract[] ReadListOfAllergenTypes(GuidListDataContract request)
		{
			if (!_userContextSensitive.IsActive)
				return null;
			ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
			Response<Infrastructure.DataContract.CDM.AllergenTypeDataContract[]> response = ServiceRepair<ICdmService>.Execute<Request<GuidListDataContract>, Response<Infrastructure.DataContract.CDM.AllergenTypeDataContract[]>>(ref _client, _container, new ExecuteServiceCallDelegate<Request<GuidListDataContract>, Response<Infrastructure.DataContract.CDM.AllergenTypeDataContract[]>>(this._client.ReadListOfAllergenTypes), new Request<GuidListDataContract>
			{
				DataContract = request
			}, true);
			// The delegate is built from this._client before Execute runs. If Execute replaces
			// _client through the ref, the field changes, but the delegate built for this call
			// keeps the instance it already had.
			if (!this._userContextSensitive.IsActive)
				return null;
			return response.DataContract;
		}
		/// <summary>
		/// Reads application nodes by id through ReadListOfApplicationNodes. The shape is the same
		/// as the methods around it: guard, AutoRepair, Execute, guard, return DataContract.
		/// </summary>
		public Infrastructure.DataContract.CDM.ApplicationNodeDataContract[] ReadListOfApplicationNodes(GuidListDataContract request)
		{
			if (!_userContextSensitive.IsActive)
				return null;
			ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
			Response<Infrastructure.DataContract.CDM.ApplicationNodeDataContract[]> response = ServiceRepair<ICdmService>.Execute<Request<GuidListDataContract>, Response<Infrastructure.DataContract.CDM.ApplicationNodeDataContract[]>>(ref _client, _container, new ExecuteServiceCallDelegate<Request<GuidListDataContract>, Response<Infrastructure.DataContract.CDM.ApplicationNodeDataContract[]>>(this._client.ReadListOfApplicationNodes), new Request<GuidListDataContract>
			{
				DataContract = request
			}, true);
			if (!this._userContextSensitive.IsActive)
				return null;
			return response.DataContract;
		}
		/// <summary>
		/// Reads accepted disclaimers through ReadListOfApplicationUserAcceptedDisclaimers. The
		/// GuidListDataContract is passed as received, and which ids it holds is up to the caller.
		/// </summary>
		public Infrastructure.DataContract.CDM.ApplicationUserAcceptedDisclaimerDataContract[] ReadListOfApplicationUserAcceptedDisclaimers(GuidListDataContract request)
		{
			if (!_userContextSensitive.IsActive)
				return null;
			ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
			Response<Infrastructure.DataContract.CDM.ApplicationUserAcceptedDisclaimerDataContract[]> response = ServiceRepair<ICdmService>.Execute<Request<GuidListDataContract>, Response<Infrastructure.DataContract.CDM.ApplicationUserAcceptedDisclaimerDataContract[]>>(ref _client, _container, new ExecuteServiceCallDelegate<Request<GuidListDataContract>, Response<Infrastructure.DataContract.CDM.ApplicationUserAcceptedDisclaimerDataContract[]>>(this._client.ReadListOfApplicationUserAcceptedDisclaimers), new Request<GuidListDataContract>
			{
				DataContract = request
			}, true);
			if (!this._userContextSensitive.IsActive)
				return null;
			return response.DataContract;
		}
		/// <summary>
		/// Returns ApplicationUserDataContract items from the ReadListOfApplicationUsers operation.
		/// </summary>
		public Infrastructure.DataContract.CDM.ApplicationUserDataContract[] ReadListOfApplicationUsers(GuidListDataContract request)
		{
			if (!_userContextSensitive.IsActive)
				return null;
			ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
			Response<Infrastructure.DataContract.CDM.ApplicationUserDataContract[]> response = ServiceRepair<ICdmService>.Execute<Request<GuidListDataContract>, Response<Infrastructure.DataContract.CDM.ApplicationUserDataContract[]>>(ref _client, _container, new ExecuteServiceCallDelegate<Request<GuidListDataContract>, Response<Infrastructure.DataContract.CDM.ApplicationUserDataContract[]>>(this._client.ReadListOfApplicationUsers), new Request<GuidListDataContract>
			{
				DataContract = request
			}, true);
			if (!this._userContextSensitive.IsActive)
				return null;
			return response.DataContract;
		}
		/// <summary>
		/// Returns the same ApplicationUserDataContract type as ReadListOfApplicationUsers but
		/// calls a separate service operation. The request built here is identical in both methods,
		/// so any difference between the two result sets comes from the service alone.
		/// </summary>
		public Infrastructure.DataContract.CDM.ApplicationUserDataContract[] ReadListOfApplicationUsersIncludingDeleted(GuidListDataContract request)
		{
			if (!_userContextSensitive.IsActive)
				return null;
			ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
			// Binding this delegate to ReadListOfApplicationUsers instead would still compile,
			// because both operations share request and response types. The target name is
			// therefore the only thing that tells the two methods apart.
			Response<Infrastructure.DataContract.CDM.ApplicationUserDataContract[]> response = ServiceRepair<ICdmService>.Execute<Request<GuidListDataContract>, Response<Infrastructure.DataContract.CDM.ApplicationUserDataContract[]>>(ref _client, _container, new ExecuteServiceCallDelegate<Request<GuidListDataContract>, Response<Infrastructure.DataContract.CDM.ApplicationUserDataContract[]>>(this._client.ReadListOfApplicationUsersIncludingDeleted), new Request<GuidListDataContract>
			{
				DataContract = request
			}, true);
			if (!this._userContextSensitive.IsActive)
				return null;
			return response.DataContract;
		}
		/// <summary>
		/// Reads card beneficiaries through ReadListOfCardBeneficiaries. Like every method here, it
		/// returns null if the user context is inactive before or after the call.
		/// </summary>
		public Infrastructure.DataContract.CDM.CardBeneficiaryDataContract[] ReadListOfCardBeneficiaries(GuidListDataContract request)
		{
			if (!_userContextSensitive.IsActive)
				return null;
			ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
			// A request listing three ids produces exactly one remote call, not three. How many
			// items come back is decided by the service and is not tied to the id count.
			Response<Infrastructure.DataContract.CDM.CardBeneficiaryDataContract[]> response = ServiceRepair<ICdmService>.Execute<Request<GuidListDataContract>, Response<Infrastructure.DataContract.CDM.CardBeneficiaryDataContract[]>>(ref _client, _container, new ExecuteServiceCallDelegate<Request<GuidListDataContract>, Response<Infrastructure.DataContract.CDM.CardBeneficiaryDataContract[]>>(this._client.ReadListOfCardBeneficiaries), new Request<GuidListDataContract>
			{
				DataContract = request
			}, true);
			if (!this._userContextSensitive.IsActive)
				return null;
			return response.DataContract;
		}
		/// <summary>
		/// Reads category third parties through the ReadListOfCategoryThirdParties operation, using
		/// the same wrapping and repair steps as the rest of the class.
		/// </summary>
		public Infrastructure.DataContract.CDM.CategoryThirdPartyDataContract[] ReadListOfCategoryThirdParties(GuidListDataContract request)
		{
			if (!_userContextSensitive.IsActive)
				return null;
			ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
			Response<Infrastructure.DataContract.CDM.CategoryThirdPartyDataContract[]> response = ServiceRepair<ICdmService>.Execute<Request<GuidListDataContract>, Response<Infrastructure.DataContract.CDM.CategoryThirdPartyDataContract[]>>(ref _client, _container, new ExecuteServiceCallDelegate<Request<GuidListDataContract>, Response<Infrastructure.DataContract.CDM.CategoryThirdPartyDataContract[]>>(this._client.ReadListOfCategoryThirdParties), new Request<GuidListDataContract>
			{
				DataContract = request
			}, true);
			if (!this._userContextSensitive.IsActive)
				return null;
			return response.DataContract;
		}
		/// <summary>
		/// Reads chains by id through ReadListOfChains. The result array is returned as the
		/// response holds it.
		/// </summary>
		public Infrastructure.DataContract.CDM.ChainDataContract[] ReadListOfChains(GuidListDataContract request)
		{
			if (!_userContextSensitive.IsActive)
				return null;
			ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
			Response<Infrastructure.DataContract.CDM.ChainDataContract[]> response = ServiceRepair<ICdmService>.Execute<Request<GuidListDataContract>, Response<Infrastructure.DataContract.CDM.ChainDataContract[]>>(ref _client, _container, new ExecuteServiceCallDelegate<Request<GuidListDataContract>, Response<Infrastructure.DataContract.CDM.ChainDataContract[]>>(this._client.ReadListOfChains), new Request<GuidListDataContract>
			{
				DataContract = request
			}, true);
			if (!this._userContextSensitive.IsActive)
				return null;
			return response.DataContract;
		}
		/// <summary>
		/// Reads classifications through ReadListOfClassifications, with the context checks before
		/// and after the remote call.
		/// </summary>
		public Infrastructure.DataContract.CDM.ClassificationDataContract[] ReadListOfClassifications(GuidListDataContract request)
		{
			if (!_userContextSensitive.IsActive)
				return null;
			ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
			Response<Infrastructure.DataContract.CDM.ClassificationDataContract[]> response = ServiceRepair<ICdmService>.Execute<Request<GuidListDataContract>, Response<Infrastructure.DataContract.CDM.ClassificationDataContract[]>>(ref _client, _container, new ExecuteServiceCallDelegate<Request<GuidListDataContract>, Response<Infrastructure.DataContract.CDM.ClassificationDataContract[]>>(this._client.ReadListOfClassifications), new Request<GuidListDataContract>
			{
				DataContract = request
			}, true);
			if (!this._userContextSensitive.IsActive)
				return null;
			return response.DataContract;
		}
		/// <summary>
		/// Reads communication response codes through ReadListOfCommunicationResponseCodes. The
		/// GuidListDataContract is forwarded without any check on its contents.
		/// </summary>
		public Infrastructure.DataContract.CDM.CommunicationResponseCodeDataContract[] ReadListOfCommunicationResponseCodes(GuidListDataContract request)
		{
			if (!_userContextSensitive.IsActive)
				return null;
			ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
			// The same _container is passed to both AutoRepair and Execute. This lets the two
			// helpers share the container while working on one _client field.
			Response<Infrastructure.DataContract.CDM.CommunicationResponseCodeDataContract[]> response = ServiceRepair<ICdmService>.Execute<Request<GuidListDataContract>, Response<Infrastructure.DataContract.CDM.CommunicationResponseCodeDataContract[]>>(ref _client, _container, new ExecuteServiceCallDelegate<Request<GuidListDataContract>, Response<Infrastructure.DataContract.CDM.CommunicationResponseCodeDataContract[]>>(this._client.ReadListOfCommunicationResponseCodes), new Request<GuidListDataContract>
			{
				DataContract = request
			}, true);
			if (!this._userContextSensitive.IsActive)
				return null;
			return response.DataContract;
		}
		/// <summary>
		/// Reads compound recipe ingredients through ReadListOfCompoundRecipeIngredients. This
		/// operation is separate from ReadListOfCompoundRecipes below.
		/// </summary>
		public Infrastructure.DataContract.CDM.CompoundRecipeIngredientDataContract[] ReadListOfCompoundRecipeIngredients(GuidListDataContract request)
		{
			if (!_userContextSensitive.IsActive)
				return null;
			ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
			Response<Infrastructure.DataContract.CDM.CompoundRecipeIngredientDataContract[]> response = ServiceRepair<ICdmService>.Execute<Request<GuidListDataContract>, Response<Infrastructure.DataContract.CDM.CompoundRecipeIngredientDataContract[]>>(ref _client, _container, new ExecuteServiceCallDelegate<Request<GuidListDataContract>, Response<Infrastructure.DataContract.CDM.CompoundRecipeIngredientDataContract[]>>(this._client.ReadListOfCompoundRecipeIngredients), new Request<GuidListDataContract>
			{
				DataContract = request
			}, true);
			if (!this._userContextSensitive.IsActive)
				return null;
			return response.DataContract;
		}
		/// <summary>
		/// Reads compound recipes through ReadListOfCompoundRecipes. It returns null when the
		/// context is inactive and otherwise returns the response's DataContract.
		/// </summary>
		public Infrastructure.DataContract.CDM.CompoundRecipeDataContract[] ReadListOfCompoundRecipes(GuidListDataContract request)
		{
			if (!_userContextSensitive.IsActive)
				return null;
			ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
			Response<Infrastructure.DataContract.CDM.CompoundRecipeDataContract[]> response = ServiceRepair<ICdmService>.Execute<Request<GuidListDataContract>, Response<Infrastructure.DataContract.CDM.CompoundRecipeDataContract[]>>(ref _client, _container, new ExecuteServiceCallDelegate<Request<GuidListDataContract>, Response<Infrastructure.DataContract.CDM.CompoundRecipeDataContract[]>>(this._client.ReadListOfCompoundRecipes), new Request<GuidListDataContract>
			{
				DataContract = request
			}, true);
			if (!this._userContextSensitive.IsActive)
				return null;
			return response.DataContract;
		}
		/// <summary>
		/// Reads compounding details through ReadListOfCompoundingDetails, following the shared
		/// guard, repair, execute, guard order.
		/// </summary>
		public Infrastructure.DataContract.CDM.CompoundingDetailDataContract[] ReadListOfCompoundingDetails(GuidListDataContract request)
		{
			if (!_userContextSensitive.IsActive)
				return null;
			ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
			Response<Infrastructure.DataContract.CDM.CompoundingDetailDataContract[]> response = ServiceRepair<ICdmService>.Execute<Request<GuidListDataContract>, Response<Infrastructure.DataContract.CDM.CompoundingDetailDataContract[]>>(ref _client, _container, new ExecuteServiceCallDelegate<Request<GuidListDataContract>, Response<Infrastructure.DataContract.CDM.CompoundingDetailDataContract[]>>(this._client.ReadListOfCompoundingDetails), new Request<GuidListDataContract>
			{
				DataContract = request
			}, true);
			if (!this._userContextSensitive.IsActive)
				return null;
			return response.DataContract;
		}
		/// <summary>
		/// Reads compounding type details through ReadListOfCompoundingTypeDetails, a separate
		/// operation from ReadListOfCompoundingTypes.
		/// </summary>
		public Infrastructure.DataContract.CDM.CompoundingTypeDetailDataContract[] ReadListOfCompoundingTypeDetails(GuidListDataContract request)
		{
			if (!_userContextSensitive.IsActive)
				return null;
			ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
			// The inactive check on the line above runs before AutoRepair, so a context that is
			// already inactive leaves _client untouched for this call.
			Response<Infrastructure.DataContract.CDM.CompoundingTypeDetailDataContract[]> response = ServiceRepair<ICdmService>.Execute<Request<GuidListDataContract>, Response<Infrastructure.DataContract.CDM.CompoundingTypeDetailDataContract[]>>(ref _client, _container, new ExecuteServiceCallDelegate<Request<GuidListDataContract>, Response<Infrastructure.DataContract.CDM.CompoundingTypeDetailDataContract[]>>(this._client.ReadListOfCompoundingTypeDetails), new Request<GuidListDataContract>
			{
				DataContract = request
			}, true);
			if (!this._userContextSensitive.IsActive)
				return null;
			return response.DataContract;
		}
		/// <summary>
		/// Reads compounding types through ReadListOfCompoundingTypes, returning
		/// CompoundingTypeDataContract items.
		/// </summary>
		public Infrastructure.DataContract.CDM.CompoundingTypeDataContract[] ReadListOfCompoundingTypes(GuidListDataContract request)
		{
			if (!_userContextSensitive.IsActive)
				return null;
			ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
			Response<Infrastructure.DataContract.CDM.CompoundingTypeDataContract[]> response = ServiceRepair<ICdmService>.Execute<Request<GuidListDataContract>, Response<Infrastructure.DataContract.CDM.CompoundingTypeDataContract[]>>(ref _client, _container, new ExecuteServiceCallDelegate<Request<GuidListDataContract>, Response<Infrastructure.DataContract.CDM.CompoundingTypeDataContract[]>>(this._client.ReadListOfCompoundingTypes), new Request<GuidListDataContract>
			{
				DataContract = request
			}, true);
			if (!this._userContextSensitive.IsActive)
				return null;
			return response.DataContract;
		}
		/// <summary>
		/// Reads configurations through ReadListOfConfigurations. The request is wrapped in a new
		/// Request object on every call, never reused across calls.
		/// </summary>
		public Infrastructure.DataContract.CDM.ConfigurationDataContract[] ReadListOfConfigurations(GuidListDataContract request)
		{
			if (!_userContextSensitive.IsActive)
				return null;
			ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
			Response<Infrastructure.DataContract.CDM.ConfigurationDataContract[]> response = ServiceRepair<ICdmService>.Execute<Request<GuidListDataContract>, Response<Infrastructure.DataContract.CDM.ConfigurationDataContract[]>>(ref _client, _container, new ExecuteServiceCallDelegate<Request<GuidListDataContract>, Response<Infrastructure.DataContract.CDM.ConfigurationDataContract[]>>(this._client.ReadListOfConfigurations), new Request<GuidListDataContract>
			{
				DataContract = request
			}, true);
			if (!this._userContextSensitive.IsActive)
				return null;
			return response.DataContract;
		}
		/// <summary>
		/// Reads countries through ReadListOfCountries, with the same null results on an inactive
		/// context as the other reads.
		/// </summary>
		public Infrastructure.DataContract.CDM.CountryDataContract[] ReadListOfCountries(GuidListDataContract request)
		{
			if (!_userContextSensitive.IsActive)
				return null;
			ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
			Response<Infrastructure.DataContract.CDM.CountryDataContract[]> response = ServiceRepair<ICdmService>.Execute<Request<GuidListDataContract>, Response<Infrastructure.DataContract.CDM.CountryDataContract[]>>(ref _client, _container, new ExecuteServiceCallDelegate<Request<GuidListDataContract>, Response<Infrastructure.DataContract.CDM.CountryDataContract[]>>(this._client.ReadListOfCountries), new Request<GuidListDataContract>
			{
				DataContract = request
			}, true);
			// Because this check comes after Execute, a context that turns inactive mid-call still
			// lets the remote read run. Only the result is dropped.
			if (!this._userContextSensitive.IsActive)
				return null;
			return response.DataContract;
		}
		/// <summary>
		/// Reads creatinine clearance formulas through ReadListOfCreatinineClearanceFormulas,
		/// returning the response array unchanged.
		/// </summary>
		public Infrastructure.DataContract.CDM.CreatinineClearanceFormulaDataContract[] ReadListOfCreatinineClearanceFormulas(GuidListDataContract request)
		{
			if (!_userContextSensitive.IsActive)
				return null;
			ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
			Response<Infrastructure.DataContract.CDM.CreatinineClearanceFormulaDataContract[]> response = ServiceRepair<ICdmService>.Execute<Request<GuidListDataContract>, Response<Infrastructure.DataContract.CDM.CreatinineClearanceFormulaDataContract[]>>(ref _client, _container, new ExecuteServiceCallDelegate<Request<GuidListDataContract>, Response<Infrastructure.DataContract.CDM.CreatinineClearanceFormulaDataContract[]>>(this._client.ReadListOfCreatinineClearanceFormulas), new Request<GuidListDataContract>
			{
				DataContract = request
			}, true);
			if (!this._userContextSensitive.IsActive)
				return null;
			return response.DataContract;
		}
		/// <summary>
		/// Reads device parameters through ReadListOfDeviceParameters. This operation is separate
		/// from ReadListOfDevices below, though both take the same request type.
		/// </summary>
		public Infrastructure.DataContract.CDM.DeviceParameterDataContract[] ReadListOfDeviceParameters(GuidListDataContract request)
		{
			if (!_userContextSensitive.IsActive)
				return null;
			ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
			Response<Infrastructure.DataContract.CDM.DeviceParameterDataContract[]> response = ServiceRepair<ICdmService>.Execute<Request<GuidListDataContract>, Response<Infrastructure.DataContract.CDM.DeviceParameterDataContract[]>>(ref _client, _container, new ExecuteServiceCallDelegate<Request<GuidListDataContract>, Response<Infrastructure.DataContract.CDM.DeviceParameterDataContract[]>>(this._client.ReadListOfDeviceParameters), new Request<GuidListDataContract>
			{
				DataContract = request
			}, true);
			if (!this._userContextSensitive.IsActive)
				return null;
			return response.DataContract;
		}
		/// <summary>
		/// Reads devices through ReadListOfDevices. It is the last of the batch reads in this part
		/// of the class and follows the same call order.
		/// </summary>
		public Infrastructure.DataContract.CDM.DeviceDataContract[] ReadListOfDevices(GuidListDataContract request)
		{
			if (!_userContextSensitive.IsActive)
				return null;
			ServiceRepair<ICdmService>.AutoRepair(ref _client, _container, false);
			Response<Infrastructure.DataContract.CDM.DeviceDataContract[]> response = ServiceRepair<ICdmService>.Execute<Request<GuidListDataContract>, Response<Infrastructure.DataContract.CDM.DeviceDataContract[]>>(ref _client, _container, new ExecuteServiceCallDelegate<Request<GuidListDataContract>, Response<Infrastructure.DataContract.CDM.DeviceDataContract[]>>(this._client.ReadListOfDevices), new Request<GuidListDataContract>
			{
				DataContract = request
			}, true);
			// The second context check is the last step before return. Moving the return above it
			// would hand data to a caller whose context has gone inactive.
			if (!this._userContextSensitive.IsActive)
				return null;
			return response.DataContract;
		}
	}
}
