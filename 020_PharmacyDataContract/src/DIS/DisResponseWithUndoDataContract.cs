/*
 * DIS response that adds the DIS number of the affected record and the identifiers of an undo
 * message.
 */
namespace Pharmacy.DataContract.DIS
{
    using System.Runtime.Serialization;

    [DataContract]
    public class DisResponseWithUndoDataContract : DisResponseDataContract
    {
        [DataMember]
        public string DisNumber { get; set; }

        [DataMember]
        public string UndoMessageId { get; set; }

        [DataMember]
        public string UndoMessageOId { get; set; }
    }
}
