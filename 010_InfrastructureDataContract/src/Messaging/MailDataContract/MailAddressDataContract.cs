/*
 * Serializable e-mail address holding an address and a display name. It is built either from the
 * two parts or by parsing a full address with System.Net.Mail.MailAddress.
 */
using System;
using System.Net.Mail;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.Messaging.MailDataContract
{
    [DataContract]
    public class MailAddressDataContract : ICloneable
    {
        [DataMember]
        public string Address { get; set; }

        [DataMember]
        public string DisplayName { get; set; }
              
        /// <summary>
        /// Example: Address x@y with DisplayName Desk gives Desk in double quotes, a space, then
        /// &lt;x@y&gt;. An empty or null DisplayName gives the bare address.
        /// </summary>
        public string CompleteAddress
        {
            get
            {
                return string.IsNullOrEmpty(DisplayName) ? Address : string.Format("\"{0}\" <{1}>", DisplayName, Address);
            }
        }

        protected MailAddressDataContract()
        { }

        public MailAddressDataContract(string address, string displayName)
        {
            Address = address;
            DisplayName = displayName;
        }

        public MailAddressDataContract(string completeAddress)
        {
            // MailAddress throws on a malformed address, so this constructor throws too.
            MailAddress mailAddr = new MailAddress(completeAddress);
            Address = mailAddr.Address;
            DisplayName = mailAddr.DisplayName;
        }

        public object Clone()
        {
            return new MailAddressDataContract
            {
                Address = Address,
                DisplayName = DisplayName
            };
        }
    }
}
