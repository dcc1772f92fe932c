/*
 * Pacmed form of the loaded request parameters. Both constructors pin Format to 0 and Type to
 * CompliancePackType.Pacmed, and Clone builds copies through the base CopyTo.
 */
using System;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Enum;

namespace Pharmacy.DataContract.Dispenser
{
    [DataContract]
    public class PacmedRequestLoadedParamDataContract : DispenserRequestLoadedParamDataContract, ICloneable
    {
        public PacmedRequestLoadedParamDataContract()
        {
            Format = 0;
            Type = CompliancePackType.Pacmed;
        }

        /// <summary>
        /// The base copy constructor runs first and copies Format and Type from param. The two
        /// assignments below then overwrite them, so even a SynMed source yields a Pacmed instance
        /// with Format 0.
        /// </summary>
        public PacmedRequestLoadedParamDataContract(DispenserRequestLoadedParamDataContract param, bool includePayload)
            : base(param, includePayload)
        {
            Format = 0;
            Type = CompliancePackType.Pacmed;
        }

        public object Clone(bool includePayload)
        {
            PacmedRequestLoadedParamDataContract param = new PacmedRequestLoadedParamDataContract();
            CopyTo(param, includePayload);

            return param;
        }

        /// <summary>
        /// ICloneable entry point. It always includes the payload, and that list is shared by
        /// reference with the copy.
        /// </summary>
        public object Clone()
        {
            return Clone(true);
        }
    }
}
