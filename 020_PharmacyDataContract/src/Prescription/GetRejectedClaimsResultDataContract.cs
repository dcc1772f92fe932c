/*
 * Serializable result row for one claim: status, formatted patient name, Rx number, transaction
 * and service dates, description, third party name, packed message codes and communication
 * response codes. Two computed read-only properties are not data members, so serialization never
 * carries them. They are rebuilt on each read from the serialized fields. MessageCodesArray splits
 * the packed MessageCodes string into two-character codes, and Message joins
 * CommunicationResponseCodes into one display line.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Formatter;
using Pharmacy.DataContract.Common;
using Pharmacy.DataContract.Prescription.Enum;
using Pharmacy.DataContract.Ressource.Prescription;

namespace Pharmacy.DataContract.Prescription
{
    [DataContract]
    public class GetRejectedClaimsResultDataContract
    {
        [DataMember]
        public int ClaimStatus { get; set; }
        [DataMember]
        public string FormattedPatientName { get; set; }
        [DataMember]
        public long RxNumber { get; set; }
        [DataMember]
        public DateTime TransactionDate { get; set; }
        [DataMember]
        public DateTime ServiceDate { get; set; }
        [DataMember]
        public StringDataContract Description { get; set; }

        [DataMember]
        public string ThirdPartyName { get; set; }

        [DataMember]
        public string MessageCodes { get; set; }

        /// <summary>
        /// A public field rather than a property, but DataMember still marks it for serialization,
        /// so Message can read it on either side.
        /// </summary>
        [DataMember]
        public CommunicationResponseCodeDataContract[] CommunicationResponseCodes;

        /// <summary>
        /// Has no DataMember attribute, so DataContract serialization does not carry it and it
        /// stays Guid.Empty after a round trip.
        /// </summary>
        public Guid InternalCardUniqueId { get; set; }
        /// <summary>
        /// Cuts MessageCodes into consecutive two-character chunks and drops chunks that are blank;
        /// for example "A1  B2" gives ["A1", "B2"]. A null or empty string gives an empty array,
        /// never null.
        /// </summary>
        public string[] MessageCodesArray
        {
            get
            {
                List<string> codes = new List<string>();
                if (!string.IsNullOrEmpty(MessageCodes))
                {
                    // Integer division drops a trailing odd character, so "A1B" yields only "A1".
                    for (int index = 0; index < (MessageCodes.Length / 2); ++index)
                    {
                        string code = MessageCodes.Substring(index * 2, 2);
                        if (!string.IsNullOrWhiteSpace(code))
                        {
                            codes.Add(code);
                        }
                    }
                }
                return codes.ToArray();
            }
        }

        /// <summary>
        /// Returns null when there are no response codes. Otherwise it joins "Code-Description"
        /// pairs with "; ", for example "01-Refused; 02-" when the second description is null.
        /// </summary>
        public string Message
        {
            get
            {
                if (CommunicationResponseCodes == null || !CommunicationResponseCodes.Any())
                {
                    return null;
                }

                string message = string.Empty;

                foreach (CommunicationResponseCodeDataContract reponseCode in CommunicationResponseCodes)
                {
                    if (!string.IsNullOrWhiteSpace(message))
                    {
                        message += "; ";
                    }

                    message += $"{reponseCode.Code}-{reponseCode.Description?.Current}";
                }

                return message;
            }
        }
    }
}
