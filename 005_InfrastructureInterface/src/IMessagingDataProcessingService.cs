using Infrastructure.DataContract.Messaging;

namespace Infrastructure.Interface
{
	/// <summary>
	/// Defines the data processing functions of the messaging service
	/// </summary>
	public interface IMessagingDataProcessingService
	{
		/// <summary>
		/// Synchronizes messaging tenants with CDM
		/// </summary>
		/// <param name="dataContract">Data contract containing details required for synchronization</param>
		void SynchronizeCdmTenants(MessagingServiceDataContract dataContract);
	}
}
