/*
 * Holds an RFU code with its description and related special consideration identifiers; the
 * product third-party identifier is nullable.
 */
using System;

using Infrastructure.DataContract.Common;

namespace Pharmacy.Presentation.ViewModel
{
    public class RfuCodeInfo
    {
        public Guid? ProductThirdPartySpecialConsiderationUniqueId { get; set; }
        public Guid SpecialConsiderationUniqueId { get; set; }
        public string RfuCode { get; set; }
        public StringDataContract RfuCodeDescription { get; set; }
    }
}
