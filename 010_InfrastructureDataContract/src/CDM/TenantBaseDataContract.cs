using System.Runtime.Serialization;

namespace Infrastructure.DataContract.CDM
{
    /// <summary>
    /// Minimal tenant identity; a null ParentId means the tenant has no parent.
    /// </summary>
    [DataContract]
    public class TenantBaseDataContract
    {
        /// <summary>
        ///     ID de l'establishement 
        /// </summary>
        [DataMember]
        public int Id { get; set; }

        /// <summary>
        ///     ID DU PARENT
        /// </summary>
        [DataMember]
        public int? ParentId { get; set; }
    }
}
