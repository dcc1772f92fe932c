/*
 * Pairs a QR code action with the unique id it applies to.
 */
using System;
using System.Runtime.Serialization;
using Infrastructure.DataContract.CDM.Enum;

namespace Pharmacy.DataContract.File
{
    [DataContract]
    public class QrCodeDataContract
    {
        [DataMember]
        public QrCodeAction Action { get; set; }

        [DataMember]
        public Guid UniqueId { get; set; }
    }
}
