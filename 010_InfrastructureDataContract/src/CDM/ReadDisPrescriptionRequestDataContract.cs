namespace Infrastructure.DataContract.CDM
{
    using System.Runtime.Serialization;

    /// <summary>readDisPrescription</summary>
    [DataContract]
    public class ReadDisPrescriptionRequestDataContract
    {
        /// <summary>0..*</summary>
        [DataMember]
        public ReadPrescriptionDataContextProductDataContract[] Products { get; set; }
    }
}
