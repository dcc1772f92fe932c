/*
 * Carries one coverage plan change in a task item payload. It holds the plan's identifier and
 * action, whether it is a provincial plan and for which province, its description, the
 * cardholder's client id and name, the relationship, and attached documents. Most values have a
 * companion bool flag. ToPatientDataContract uses these entries only as a PHN fallback, picking a
 * provincial plan whose province equals the default province. That mapping reads IsProvincialPlan
 * and ProvincialPlanProv without their flags, but copies ClientId only when ClientIdSpecified is
 * true.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Enum;
using Newtonsoft.Json;

namespace Pharmacy.DataContract.TaskItem
{
    [DataContract]
    public class TaskItemPayloadCoveragePlanDataContract
    {
        [DataMember]
        [JsonProperty("patPlnId")]
        public string PatPlnId { get; set; }

        [DataMember]
        [JsonProperty("coveragePlanActionType")]
        public CoveragePlanActionType CoveragePlanActionType { get; set; }

        [DataMember]
        [JsonProperty("isProvincialPlan")]
        public bool IsProvincialPlan { get; set; }

        [DataMember]
        [JsonProperty("isProvincialPlanSpecified")]
        public bool IsProvincialPlanSpecified { get; set; }

        /// <summary>
        /// Null means no province was sent; such a plan can never be picked for the PHN fallback,
        /// which needs a value equal to the default province.
        /// </summary>
        [DataMember]
        [JsonProperty("provincialPlanProv")]
        public EnumCanadaProvince? ProvincialPlanProv { get; set; }

        [DataMember]
        [JsonProperty("provincialPlanProvSpecified")]
        public bool ProvincialPlanProvSpecified { get; set; }

        [DataMember]
        [JsonProperty("planDescription")]
        public string PlanDescription { get; set; }

        [DataMember]
        [JsonProperty("planDescriptionSpecified")]
        public bool PlanDescriptionSpecified { get; set; }

        /// <summary>
        /// When ClientIdSpecified is true and the plan qualifies, this becomes the patient's PHN
        /// after invariant upper-casing, e.g. "ab123" becomes "AB123".
        /// </summary>
        [DataMember]
        [JsonProperty("clientId")]
        public string ClientId { get; set; }

        [DataMember]
        [JsonProperty("clientIdSpecified")]
        public bool ClientIdSpecified { get; set; }

        [DataMember]
        [JsonProperty("cardholderLastName")]
        public string CardholderLastName { get; set; }

        [DataMember]
        [JsonProperty("cardholderLastNameSpecified")]
        public bool CardholderLastNameSpecified { get; set; }

        [DataMember]
        [JsonProperty("cardholderFirstName")]
        public string CardholderFirstName { get; set; }

        [DataMember]
        [JsonProperty("cardholderFirstNameSpecified")]
        public bool CardholderFirstNameSpecified { get; set; }

        [DataMember]
        [JsonProperty("relationship")]
        public Beneficiary Relationship { get; set; }

        [DataMember]
        [JsonProperty("relationshipSpecified")]
        public bool RelationshipSpecified { get; set; }

        [DataMember]
        [JsonProperty("documentList")]
        public List<TaskItemPayloadDocumentDataContract> DocumentList { get; set; }

        /// <summary>
        /// A null DocumentList stays null in the copy; otherwise each document is cloned into a new
        /// list, so the copy's documents can be edited apart from the source. A null element in the
        /// list throws a NullReferenceException.
        /// </summary>
        public object Clone()
        {
            return new TaskItemPayloadCoveragePlanDataContract
            {
                PatPlnId = PatPlnId,
                CoveragePlanActionType = CoveragePlanActionType,
                IsProvincialPlan = IsProvincialPlan,
                IsProvincialPlanSpecified = IsProvincialPlanSpecified,
                ProvincialPlanProv = ProvincialPlanProv,
                ProvincialPlanProvSpecified = ProvincialPlanProvSpecified,
                PlanDescription = PlanDescription,
                PlanDescriptionSpecified = PlanDescriptionSpecified,
                ClientId = ClientId,
                ClientIdSpecified = ClientIdSpecified,
                CardholderLastName = CardholderLastName,
                CardholderLastNameSpecified = CardholderLastNameSpecified,
                CardholderFirstName = CardholderFirstName,
                CardholderFirstNameSpecified = CardholderFirstNameSpecified,
                Relationship = Relationship,
                RelationshipSpecified = RelationshipSpecified,
                DocumentList = DocumentList?.Select(d => d.Clone() as TaskItemPayloadDocumentDataContract).ToList(),
            };
        }
    }
}
