using Infrastructure.DataContract.Message;
using Pharmacy.DataContract.Help;
using System.ServiceModel;

namespace Infrastructure.Interface
{
	/// <summary>
	/// Defines the service interface for help methods
	/// </summary>
	[ServiceContract]
	[Binding(BindingAttribute.BindingType.CyvivexServiceBinding)]
	public interface IHelpService : IRequestResponseService
	{
		/// <summary>
		/// Reads the url for the requested help topic
		/// </summary>
		/// <param name="request">Details of required help</param>
		/// <returns>Help topic url</returns>
		[OperationContract]
		HelpServiceMessageContractResponse GetHelpUrl(HelpServiceMessageContract request);

		/// <summary>
		/// Reads all the help topic urls for the given pharmacy and user type
		/// </summary>
		/// <returns>Collection of url and title strings</returns>
		[OperationContract]
		HelpServiceAllUrlContractResponse GetAllHelpUrls(HelpServiceMessageContract helpServiceMessageContract);
	}
}
