/*
 * Holds two dictionaries fixed at construction. One maps standard third parties to Guids, and the
 * other maps patient cards to third-party contracts; both references are stored as passed.
 */
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Enum;
using Pharmacy.DataContract.Patient;
using System;
using System.Collections.Generic;

namespace Pharmacy.Presentation.Container.Event.Prescription.Argument
{
    public class PatientThirdPartyArgument
    {
        public PatientThirdPartyArgument(Dictionary<StandardThirdParty, Guid> thirdPartyCollection, Dictionary<PatientCardDataContract, ThirdPartyDataContract> patientThirdPartyCollection)
        {
            ThirdPartyCollection = thirdPartyCollection;
            PatientThirdPartyCollection = patientThirdPartyCollection;
        }

        public Dictionary<StandardThirdParty, Guid> ThirdPartyCollection { get; private set; }

        /// <summary>
        /// Keyed by PatientCardDataContract instances, so lookups use that type's equality, which
        /// is reference equality unless the type overrides it.
        /// </summary>
        public Dictionary<PatientCardDataContract, ThirdPartyDataContract> PatientThirdPartyCollection { get; private set; }
    }
}
