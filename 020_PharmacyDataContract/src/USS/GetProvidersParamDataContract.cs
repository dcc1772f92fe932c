using Infrastructure.DataContract;
using Infrastructure.DataContract.Annotation;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Clinical;
using Infrastructure.DataContract.Clinical.Patient;
using Pharmacy.DataContract.File;
using Pharmacy.DataContract.Lookup;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Prescription;
using Pharmacy.DataContract.Provider;
using Pharmacy.DataContract.Providers;
using Pharmacy.DataContract.Solution;
using Pharmacy.DataContract.TaskItem;
using Pharmacy.DataContract.Transaction;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.USS
{
	/// <summary>
	/// Request with no members of its own. It carries only what DataContractBase defines, so the
	/// operation it is sent to needs no further input.
	/// </summary>
	[DataContract]
	public class GetProvidersParamDataContract : DataContractBase
	{		
	}
}
