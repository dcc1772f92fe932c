namespace Pharmacy.DataContract.EventsHistory
{
    using System;
    using System.Runtime.Serialization;
    using Infrastructure.DataContract.CDM.Enum;
    using Infrastructure.DataContract.Common;

    /// <summary>
    /// Defines the <see cref="BuildEventsHistoryPrintDataContract" />.
    /// </summary>
    [DataContract]
    public class BuildEventsHistoryPrintDataContract
    {
        /// <summary>
        /// Gets or sets the PatientUniqueId.
        /// </summary>
        [DataMember]
        public Guid PatientUniqueId { get; set; }

        /// <summary>
        /// Gets or sets the PrintingTemplateType.
        /// </summary>
        [DataMember]
        public PrintingTemplateType PrintingTemplateType { get; set; }

        /// <summary>
        /// Gets or sets the ReferenceDescription.
        /// </summary>
        [DataMember]
        public StringDataContract ReferenceDescription { get; set; }
    }
}
