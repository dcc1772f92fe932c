using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Prescription;
using Pharmacy.DataContract.TaskItem;
using Pharmacy.DataContract.Transaction;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.USS
{
    /// <summary>
    /// [DC]
    /// </summary>
    [CollectionDataContract]
    public class PatientSearchResultsDataContract : List<PatientTenantSearchResultDataContract>
    {        
        /// <summary>
        /// Initializes a new instance of the <see cref="PatientSearchResultsDataContract"/> class.
        /// </summary>
        public PatientSearchResultsDataContract()
        {
        }

        /// <summary>
        /// Copies the given items into the new list, so later changes to the source sequence do not
        /// affect it. Passing null throws ArgumentNullException from List&lt;T&gt;.
        /// </summary>
        public PatientSearchResultsDataContract(IEnumerable<PatientTenantSearchResultDataContract> items) : base(items)
        {
        }
    }

    /// <summary>
    /// [DTO-DC]
    /// </summary>
    [DataContract]
    public class PatientTenantSearchResultDataContract
    {
        /// <summary>
        /// Gets or sets the source id.
        /// </summary>
        /// <value>The source id.</value>
        [DataMember]
        public string SourceId { get; set; }

        /// <summary>
        /// Gets or sets the items.
        /// </summary>
        /// <value>The items.</value>
        [DataMember]
        public List<PatientSearchResultBaseDataContract> Items { get; set; }

        /// <summary>
        /// Gets or sets the target establishment.
        /// null for "make payment" and "validation", needed for "view details" 
        /// </summary>
        /// <value>The target establishment.</value>
        [DataMember]
        public EstablishmentDataContract TargetEstablishment { get; set; }
    }
}
