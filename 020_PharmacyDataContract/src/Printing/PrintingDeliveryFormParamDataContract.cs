/*
 * Delivery form print parameters that extend the receipt parameters with an optional AddressType
 * and a flag to leave out the receipt total.
 */
using Infrastructure.DataContract.Address;
using Infrastructure.DataContract.CDM.Enum;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Printing
{
    [DataContract]
    public class PrintingDeliveryFormParamDataContract : PrintingReceiptParamDataContract
    {
        #region Constructor

        /// <summary>
        /// This is the class's only constructor, so code that creates one must choose the inherited
        /// TemplateType up front.
        /// </summary>
        public PrintingDeliveryFormParamDataContract(PrintingTemplateType templateType)
        {
            TemplateType = templateType;
        }

        #endregion

        #region Properties

        [DataMember]
        public AddressType? AddressType { get; set; }

        [DataMember]
        public bool ExcludeReceiptTotal { get; set; }
        #endregion
    }
}
