/*
 * Gives claim responses a shared shape: acceptance flag, status, a packed string of two-character
 * response codes, communication codes, error message and third-party data. ResponseCodesArray
 * unpacks the packed codes on each read. CopyFrom lets one response take over another's shared
 * members. Derived responses close T over their request contract, and CopyFrom only accepts a
 * source with the same T.
 */
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.ExternalSystem.Enum;
using Pharmacy.DataContract.Ressource;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Infrastructure.DataContract.Common;

namespace Pharmacy.DataContract.Claim
{
    [KnownType(typeof(SummaryClaimsReportResponseDataContract))]
    [KnownType(typeof(ClaimResponseDataContract))]
    [KnownType(typeof(CommunicationResponseDataContract))]
    [DataContract]
    public class BaseClaimResponseDataContract<T>
    {
        [DataMember]
        public IEnumerable<CommunicationResponseCodeDataContract> CommunicationResponseCodes;

        [DataMember]
        public bool IsRxClaim { get; set; }

        [DataMember]
        public bool IsClinicalServiceClaim { get; set; }

        [DataMember]
        public ThirdPartyDataContract ThirdParty { get; set; }

        [DataMember]
        public ExternalSystemMessages RequestMessage { get; set; }

        [DataMember]
        public bool RequestAccepted { get; set; }

        [DataMember]
        public string ResponseStatus { get; set; }

        [DataMember]
        [StringLength(10)]
        public string ResponseCodes { get; set; }

        /// <summary>
        /// Splits ResponseCodes into two-character codes and rebuilds the array on every get. "A1
        /// B2" gives A1 and B2, and the blank pair is skipped. An odd trailing character is
        /// dropped, so "A1B" gives only A1. Null or empty gives an empty array.
        /// </summary>
        public string[] ResponseCodesArray
        {
            get
            {
                var list = new List<string>();

                if (!string.IsNullOrEmpty(this.ResponseCodes))
                {
                    for (int i = 0; i < this.ResponseCodes.Length / 2; i++)
                    {
                        var code = this.ResponseCodes.Substring(i * 2, 2);
                        if (!string.IsNullOrWhiteSpace(code))
                        {
                            list.Add(code);
                        }
                    }
                }
                return list.ToArray();
            }
        }

        [DataMember]
        public StringDataContract MessageError { get; set; }

        [DataMember]
        public string InsuranceMessagesToSkip { get; set; }

        /// <summary>
        /// Copies all ten members this class declares, objects by reference, so both responses then
        /// share the same ThirdParty, code list and MessageError. Members of derived classes are
        /// not copied, and a null source throws NullReferenceException.
        /// </summary>
        public void CopyFrom(BaseClaimResponseDataContract<T> claimResponse)
        {
            this.IsRxClaim = claimResponse.IsRxClaim;
            this.IsClinicalServiceClaim = claimResponse.IsClinicalServiceClaim;
            this.ThirdParty = claimResponse.ThirdParty;
            this.RequestMessage = claimResponse.RequestMessage;
            this.RequestAccepted = claimResponse.RequestAccepted;
            this.ResponseStatus = claimResponse.ResponseStatus;
            this.ResponseCodes = claimResponse.ResponseCodes;
            this.CommunicationResponseCodes = claimResponse.CommunicationResponseCodes;
            this.MessageError = claimResponse.MessageError;
            this.InsuranceMessagesToSkip = claimResponse.InsuranceMessagesToSkip;
        }
    }
}
