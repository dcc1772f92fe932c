/*
 * Request contract with no members of its own; everything it serializes comes from
 * DataContractBase.
 */
using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM;
using Pharmacy.DataContract.File;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Prescription;
using Pharmacy.DataContract.TaskItem;
using Pharmacy.DataContract.Transaction;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.USS
{
	[DataContract]
	public class GetProvidersParamDataContract : DataContractBase
	{		
	}
}
