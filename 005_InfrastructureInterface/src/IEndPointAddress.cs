using System.ServiceModel;

namespace Infrastructure.Interface
{
	/// <summary>
	/// Defines functionality for endpoint information
	/// </summary>
	public interface IEndPointAddress
	{
		/// <summary>
		/// Gets or sets the endpoint address
		/// </summary>
		EndpointAddress EndPointAddress { get; set; }
	}
}
