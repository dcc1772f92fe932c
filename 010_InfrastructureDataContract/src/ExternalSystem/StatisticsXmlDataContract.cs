/*
 * Holds the transfer counts written into the export's Statistics element: incoming transfers, plus
 * outgoing ones split into partial and complete.
 */
using Infrastructure.DataContract.Data;
using Infrastructure.DataContract.ExternalSystem.Enum;
using System.ComponentModel.DataAnnotations;
using System.ServiceModel;
using System.Xml.Serialization;

namespace Infrastructure.DataContract.ExternalSystem
{
    public class StatisticsXmlDataContract
    {
        public int TransferInCount { get; set; }
        public int TransferOutPartialCount { get; set; }
        public int TransferOutCompleteCount { get; set; }
    }
}
