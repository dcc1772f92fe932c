namespace Ixbenia.Data.RxConsultAction.Fax
{
    using Newtonsoft.Json;

    /// <summary>
    /// One fax that the consult action viewer asks to send: the recipient and the document as a
    /// Base64 PDF.
    /// </summary>
    public class RxConsultActionFax
    {
        [JsonProperty("recipient")]
        public RxConsultActionFaxRecipient Recipient { get; set; }

        [JsonProperty("pdf")]
        public string Pdf { get; set; }
    }

    public class RxConsultActionFaxRecipient
    {
        [JsonProperty("firstName")]
        public string FirstName { get; set; }

        [JsonProperty("lastName")]
        public string LastName { get; set; }

        [JsonProperty("fax")]
        public string Fax { get; set; }
    }
}
