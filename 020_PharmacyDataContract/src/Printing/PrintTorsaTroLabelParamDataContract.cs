using Infrastructure.DataContract.CDM.Enum;
using Pharmacy.DataContract.TorsaTro;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Printing
{
    /// <summary>
    /// TorsaTro label request. The template type is fixed.
    /// </summary>
    [DataContract]
    public class PrintTorsaTroLabelParamDataContract : PrintingParamDataContract
    {
        /// <summary>
        /// The setter does nothing, so the value set during deserialization is ignored and the
        /// getter always returns TorsaTroLabel.
        /// </summary>
        [DataMember]
        public override PrintingTemplateType TemplateType { get => PrintingTemplateType.TorsaTroLabel; set { } }

        [DataMember]
        public TorsaTroAccountInformationDataContract AccountInformation { get; set; }
    }
}
