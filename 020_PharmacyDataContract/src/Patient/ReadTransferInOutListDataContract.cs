/*
 * Filter for a transfer in/out list: an optional start and end date, an ordering and a transfer
 * type. Four flags choose whether manual, electronic, complete and partial transfers are included.
 */
using Infrastructure.DataContract.Enum;
using System;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Patient
{
    [DataContract]
    public class ReadTransferInOutListDataContract
    {
        [DataMember]
        public DateTime? StartDate { get; set; }

        [DataMember]
        public DateTime? EndDate { get; set; }

        [DataMember]
        public TransferInOutOrderBy OrderBy { get; set; }
        
        [DataMember]
        public TransferInOutType TransferType { get; set; }

        [DataMember]
        public bool IncludeManualTransfers { get; set; }
        
        [DataMember]
        public bool IncludeElectronicTransfers { get; set; }
        
        [DataMember]
        public bool IncludeCompleteTransfers { get; set; }

        [DataMember]
        public bool IncludePartialTransfers { get; set; }
    }
}
