/*
 * Carries the source and destination patients of a merge pair. The parameterless constructor
 * leaves both members null.
 */
using System.Runtime.Serialization;
using Microsoft.Practices.EnterpriseLibrary.Validation;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Validator;

namespace Pharmacy.DataContract.Patient
{



	[DataContract]
	public class PatientPreMergeDataContract : DataContractBase
	{
		public PatientPreMergeDataContract()
		{
		}
		/// <summary>
		/// Stores the two references as given, with no copies made, so later changes to either
		/// patient object show through this contract.
		/// </summary>
		public PatientPreMergeDataContract(PatientDataContract sourcePatient, PatientDataContract destinationPatient)
		{
			SourcePatient = sourcePatient;
			DestinationPatient = destinationPatient;
		}
		[DataMember]
		public PatientDataContract SourcePatient { get; set; }

		[DataMember]
		public PatientDataContract DestinationPatient { get; set; }
	}
}
