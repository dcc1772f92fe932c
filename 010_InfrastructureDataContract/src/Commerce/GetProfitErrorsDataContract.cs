/*
 * Request for profit errors between StartDate and EndDate. It has an optional Tolerance and enum
 * choices for which kind of error to return and how to order the results. Both dates carry
 * UtcDateValidator.
 */
using System;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Validator;

namespace Infrastructure.DataContract.Commerce
{
    [DataContract]
    public class GetProfitErrorsDataContract
    {
        [DataMember]
        [UtcDateValidator]
        public DateTime StartDate { get; set; }

        [DataMember]
        [UtcDateValidator]
        public DateTime EndDate { get; set; }

        [DataMember]
        public decimal? Tolerance { get; set; }

        [DataMember]
        public ProfitErrorsType ProfitErrorsType { get; set; }

        [DataMember]
        public ProfitErrorsOrderBy ProfitErrorsOrderBy { get; set; }
    }
}
