/*
 * Carries an account's balance together with the payer key, an optional patient key, an optional
 * risk level with its name and maximum credit, and the time of the last update. No member has a
 * Display name, unlike AccountDataContract.
 */
using Newtonsoft.Json;
using System;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Commerce.Attributes;
using System.ComponentModel.DataAnnotations;
using Infrastructure.DataContract.Resources.Commerce;

namespace Infrastructure.DataContract.Commerce
{
    [DataContract]
    public class AccountExternalInfoDataContract : CommerceDataContractBase
    {
    
        [WebApi]
        [DataMember]
        public Guid? PatientOID { get; set; }
        [WebApi]
        [DataMember]
        public Guid PayerUniqueId { get; set; }
        [WebApi]
        [DataMember]
        public decimal Balance { get; set; }
        
        [WebApi]
        [DataMember]
        public int? RiskLevelId { get; set; }
        [WebApi]
        [DataMember]
        public string RiskLevelName { get; set; }
        [WebApi]
        [DataMember]
        public decimal? RiskLevelMaxCredit { get; set; }
        
        [WebApi]
        [DataMember]
        public DateTime LastUpdate { get; set; }
    
    }
}
