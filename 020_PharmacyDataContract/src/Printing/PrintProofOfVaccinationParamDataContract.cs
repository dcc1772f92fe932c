/*
 * Proof of vaccination print request that adds a list of vaccination contracts to the inherited
 * printing parameters.
 */
using Infrastructure.DataContract.CDM.Enum;
using Infrastructure.DataContract;
using Pharmacy.DataContract.Patient;
using System.Runtime.Serialization;
using System.ComponentModel.DataAnnotations;
using System.Collections.Generic;

namespace Pharmacy.DataContract.Printing
{
    [DataContract]
    public class PrintProofOfVaccinationParamDataContract : PrintingParamDataContract
    {
        [DataMember]
        public List<VaccinationDataContract> Vaccinations { get; set; }
    }
}
