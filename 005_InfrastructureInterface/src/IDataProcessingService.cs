using System.ServiceModel;
using Infrastructure.DataContract.CDM;

namespace Infrastructure.Interface
{
	/// <summary>
	/// Defines the service interface with import and export methods
	/// </summary>
	[ServiceContract]
	public interface IDataProcessingService
	{
		/// <summary>
		/// Initialises an import of data.
		/// </summary>
		/// <param name="dataContract">The data contract containing details required for import.</param>
		[OperationContract(IsOneWay = true)]
		void Import(ImportServiceDataContract dataContract);

		/// <summary>
		/// Initialises an export of data.
		/// </summary>
		/// <param name="dataContract">The data contract containing details required for export.</param>
		[OperationContract(IsOneWay = true)]
		void Export(ExportServiceDataContract dataContract);
	}
}
