/*
 * Carries an authorization code and its description as a serializable report row, on top of
 * whatever DataContractBase adds.
 */
namespace Pharmacy.DataContract.AuthorizationCode
{
    using Infrastructure.DataContract;
    using System;
    using System.Runtime.Serialization;

    [DataContract]
    public class AuthorizationCodeReportDataContract : DataContractBase
    {
        [DataMember]
        public String Code { get; set; }

        [DataMember]
        public String Description { get; set; }
    }
}
