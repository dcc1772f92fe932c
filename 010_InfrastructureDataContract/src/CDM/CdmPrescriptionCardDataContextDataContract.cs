/*
 * Describes one card in a prescription context: the card and third party unique ids plus an
 * optional adjudicator agreement type.
 */
using Infrastructure.DataContract.Enum;
using System;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.CDM
{
    [DataContract]
    public class CdmPrescriptionCardDataContextDataContract
    {
        [DataMember]
        public Guid CardUniqueId { get; set; }

        [DataMember]
        public Guid ThirdPartyUniqueId { get; set; }

        /// <summary>
        /// Null when no agreement type is set.
        /// </summary>
        [DataMember]
        public AdjudicatorAgreementType? AgreementType { get; set; }
    }
}
