/*
 * Serializable link between a prescription, one of its services, a product and a Guid list of
 * ingredients. Nothing here creates the list, so it stays null until it is assigned.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Prescription
{
    [DataContract]
    public class PrescriptionServiceIngredientsDataContract
    {
        [DataMember]
        public Guid PrescriptionIdentifier { get; set; }

        [DataMember]
        public Guid PrescriptionServiceUniqueId { get; set; }

        [DataMember]
        public Guid ProductUniqueId { get; set; }

        [DataMember]
        public List<Guid> IngredientUniqueIds { get; set; }
    }
}
