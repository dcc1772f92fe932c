/*
 * Queue entry holding one request, typed as TorsaTroBaseRequestDataContract, and an
 * ExternalSystemMessages value for its message type. Request is polymorphic, so the concrete types
 * it may hold are registered for both serializers.
 */
using Infrastructure.DataContract;
using Infrastructure.DataContract.ExternalSystem.Enum;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Pharmacy.DataContract.TorsaTro
{
    /// <summary>
    /// KnownType registers each type with DataContractSerializer and XmlInclude does the same for
    /// XmlSerializer; a Request whose runtime type is missing from these lists fails to serialize.
    /// </summary>
    [DataContract]
    [KnownType(typeof(SyncPrescriptionsDataContract))]
    [XmlInclude(typeof(SyncPrescriptionsDataContract))]
    [KnownType(typeof(TorsaTroPrescriptionDataContract))]
    [XmlInclude(typeof(TorsaTroPrescriptionDataContract))]
    [KnownType(typeof(TorsaTroAcceptResponseDataContract))]
    [XmlInclude(typeof(TorsaTroAcceptResponseDataContract))]
    [KnownType(typeof(TorsaTroDeclineResponseDataContract))]
    [XmlInclude(typeof(TorsaTroDeclineResponseDataContract))]
    [KnownType(typeof(TorsaTroAddPrescriptionEmarDataContract))]
    [XmlInclude(typeof(TorsaTroAddPrescriptionEmarDataContract))]
    [KnownType(typeof(TorsaTroExpireRequestDataContract))]
    [XmlInclude(typeof(TorsaTroExpireRequestDataContract))]
    public class TorsaTroTaskQueueDataContract : DataContractBase
    {
        [DataMember]
        public TorsaTroBaseRequestDataContract Request { get; set; }

        [DataMember]
        public ExternalSystemMessages MessageType { get; set; }
    }
}
