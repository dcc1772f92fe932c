/*
 * DIS-specific observation whose System always reports DIS. Clone creates this derived type and
 * fills it through the base class's Clone(observation) helper, so copies keep reporting DIS.
 */
using System.Runtime.Serialization;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Patient.Enum;

namespace Pharmacy.DataContract.DIS
{
    [DataContract]
    public class DisObservationDataContract : ObservationDataContract
    {
        public override InformationSystem System
        {
            get { return InformationSystem.DIS; }
        }

        public override object Clone()
        {
            var observation = new DisObservationDataContract();
            Clone(observation);
            return observation;
        }

    }
}
