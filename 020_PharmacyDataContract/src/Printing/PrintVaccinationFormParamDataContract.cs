/*
 * Print request for a vaccination form, pairing the VaccinationFormType to print with the answered
 * form data in VaccinationFormDataContract.
 */
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Printing.Enum;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Printing
{
    [DataContract]
    public class PrintVaccinationFormParamDataContract : PrintingParamDataContract
    {
        [DataMember]
        public VaccinationFormType VaccinationFormType { get; set; }

        [DataMember]
        public VaccinationFormDataContract VaccinationForm { get; set; }       
    }
}
