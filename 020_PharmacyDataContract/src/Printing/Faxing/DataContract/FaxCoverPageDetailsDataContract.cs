using Infrastructure.DataContract;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Printing.Data
{
    /// <summary>
    /// Contains the Information for the Fax cover page
    /// </summary>
    [DataContract]
    public class FaxCoverPageDetailsDataContract : DataContractBase
    {
        /// <summary>
        /// In this property Recipient Information is set
        /// </summary>
        [DataMember]
        public string FaxRecipientName { get; set; }

        /// <summary>
        /// In this property Recipient Fax Number is set
        /// </summary>
        [DataMember]
        public string FaxRecipientFaxNumber { get; set; }

        /// <summary>
        /// In this property Sender Information is set
        /// </summary>
        [DataMember]
        public string FaxSenderName { get; set; }

        /// <summary>
        /// In this property Sender company Information is set
        /// </summary>
        [DataMember]
        public string FaxSenderCompany { get; set; }

        /// <summary>
        /// In this property  Sender phone Number is set
        /// </summary>
        [DataMember]
        public string FaxSenderPhoneNumber { get; set; }

        /// <summary>
        /// In this property Sender Fax Number is set
        /// </summary>
        [DataMember]
        public string FaxSenderFaxNumber { get; set; }

        /// <summary>
        /// In this property fax subject is set
        /// </summary>
        [DataMember]
        public string FaxSubject { get; set; }

        /// <summary>
        /// In this property fax note is set
        /// </summary>
        [DataMember]
        public string FaxNote { get; set; }

        /// <summary>
        /// In this property fax language is set
        /// </summary>
        [DataMember]
        public string Language { get; set; }

        /// <summary>
        /// In this property fax priority is set.
        /// </summary>
        [DataMember]
        public string FaxPriority { get; set; }

        /// <summary>
        /// In this property fax total pages are set.
        /// </summary>
        [DataMember]
        public int TotalPages;
    }
}
