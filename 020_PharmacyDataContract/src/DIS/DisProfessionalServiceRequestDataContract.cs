/*
 * Request that pairs a patient with a professional service. It declares its own Patient instead of
 * deriving from DisPatientRequestDataContract.
 */
using System.Runtime.Serialization;
using Pharmacy.DataContract.Patient;

namespace Pharmacy.DataContract.DIS
{
	[DataContract]
    public class DisProfessionalServiceRequestDataContract : DisRequestDataContract
	{
		[DataMember]
		public PatientDataContract Patient { get; set; }

		[DataMember]
		public PatientProfessionalServiceDataContract ProfessionalService { get; set; }
    }
}
