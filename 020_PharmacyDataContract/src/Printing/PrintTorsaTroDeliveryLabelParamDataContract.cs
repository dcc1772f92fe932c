/*
 * Delivery label print request whose TemplateType override always reports TorsaTroDeliveryLabel,
 * whatever the caller sends. It adds the printable delivery data after TemplateType in
 * serialization order.
 */
using Infrastructure.DataContract.CDM.Enum;
using Pharmacy.DataContract.Printing.Data;
using System.Runtime.Serialization;
using System.ComponentModel.DataAnnotations;

namespace Pharmacy.DataContract.Printing
{
    [DataContract]
    public class PrintTorsaTroDeliveryLabelParamDataContract : PrintingParamDataContract
    {
        [DataMember(Order = 0)]
        public override PrintingTemplateType TemplateType => PrintingTemplateType.TorsaTroDeliveryLabel;

        [DataMember(Order = 1)]
        public PrintableDeliveryDataContract Delivery { get; set; }
    }
}
