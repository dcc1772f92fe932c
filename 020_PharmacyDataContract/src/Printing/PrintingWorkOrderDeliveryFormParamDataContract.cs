using Infrastructure.DataContract.CDM.Enum;
using System;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Printing
{
    /// <summary>
    /// Data contract for printing <see cref="WorkOrderDataContract"/> form template.
    /// </summary>
    [DataContract]
    public class PrintingWorkOrderDeliveryFormParamDataContract : PrintingParamDataContract
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PrintingWorkOrderDeliveryFormParamDataContract"/> class.
        /// </summary>
        /// <param name="templateType">Type of the template.</param>
        public PrintingWorkOrderDeliveryFormParamDataContract(PrintingTemplateType templateType)
        {
            // The template type is fixed at construction. There is no parameterless constructor
            // here, but DataContractSerializer does not run constructors when it deserializes.
            TemplateType = templateType;
        }

        /// <summary>
        /// Gets or sets the work order unique identifier that is going to be printed.
        /// </summary>
        /// <value>
        /// The work order unique identifier.
        /// </value>
        [DataMember]
        public Guid WorkOrderUniqueId { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the total amount is excluded.
        /// </summary>
        /// <value>
        /// <c>true</c> if the total amount is excluded; otherwise, <c>false</c>.
        /// </value>
        [DataMember]
        public bool ExcludeTotalAmount { get; set; }
    }
}
