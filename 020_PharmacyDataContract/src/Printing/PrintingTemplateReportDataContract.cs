using Infrastructure.DataContract;
using System;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Printing
{
    /// <summary>
    /// Envelope for a template report. PrintingParam holds any derived parameter contract, and each
    /// derived type must be known to the serializer to be carried.
    /// </summary>
    [DataContract]
    public class PrintingTemplateReportDataContract : DataContractBase
    {
        /// <summary>
        /// A dynamic data contract which contains various parameter for template report.
        /// </summary>
        /// <value>
        /// The printing param.
        /// </value>
        [DataMember]
        public PrintingParamDataContract PrintingParam { get; set; }

        /// <summary>
        /// Gets or sets the pat store link unique identifier.
        /// </summary>
        /// <value>
        /// The pat store link unique identifier.
        /// </value>
        [DataMember]
        public Guid PatStoreLinkGuid { get; set; } 

        /// <summary>
        /// User account and pharmacy link request that go with the print request. Guid.Empty stands
        /// for not set.
        /// </summary>
        [DataMember]
        public Guid UserAccountGuid { get; set; }

        [DataMember]
        public Guid PharmacyLinkRequestId { get; set; }

    }
}
