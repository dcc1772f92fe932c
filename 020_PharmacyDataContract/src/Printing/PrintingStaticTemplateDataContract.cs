/*
 * Named static printing template paired with its original XAML, kept as an XElement so it travels
 * with the contract as XML.
 */
using Infrastructure.DataContract;
using Pharmacy.DataContract.Patient;
using System.Runtime.Serialization;
using System.Xml.Linq;
using System.ComponentModel.DataAnnotations;

namespace Pharmacy.DataContract.Printing
{
    [DataContract]
    public class PrintingStaticTemplateDataContract : DataContractBase
    {
        [DataMember]
        public string StaticTemplateName { get; set; }

        [DataMember]
        public XElement OriginalXaml { get; set; }
    }
}
