/*
 * Holds the inputs for matching a health professional against DIS provider details: the
 * professional, the candidate details, an error message text, and optional workflow instance and
 * notification ids.
 */
using System;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract;


namespace Pharmacy.DataContract.DIS
{
    public class DisSearchMatchHealthProfessionalParameterDataContract : DataContractBase
    {
        public HealthProfessionalDataContract HealthProfessional { get; set; }
        public DisHealthProviderDetailDataContract[] DisHealthProviderDetails { get; set; }
        public string DisErrorMessage { get; set; }
        public Guid? WorkflowInstanceId { get; set; }
        public Guid? NotificationId { get; set; }
    }
}
