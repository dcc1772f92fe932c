using System.Runtime.Serialization;

namespace Infrastructure.DataContract.ExternalSystem
{
    /// <summary>
    /// SMS message request
    /// </summary>
    public class SmsRequestDataContract : DataContractBase
    {
        /// <summary>
        /// Gets or sets the mobile phone number
        /// </summary>
        public string PhoneNumber;

        /// <summary>
        /// Gets or sets the message that will be sent by SMS
        /// </summary>
        public string Message;
    }
}
