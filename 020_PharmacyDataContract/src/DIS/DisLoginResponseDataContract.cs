using System;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.DIS
{
    /// <summary>
    /// Login response Data contract.
    /// </summary>
    public class DisLoginResponseDataContract : DisResponseDataContract
    {
		#region Properties

		/// <summary>
		/// Gets or sets the user password expiration date.
		/// </summary>
		/// <value>
		/// The user password expiration date.
		/// </value>
		[DataMember]
        public DateTime UserPasswordExpirationDate { get; set; }

        /// <summary>
        /// Security token of the current session
        /// </summary>
        [DataMember]
        public string AuthenticationToken { get; set; }

        /// <summary>
        /// Security token time
        /// </summary>
        [DataMember]
        public DateTime? AuthenticationTokenTime { get; set; }

        //License of current logged user
        [DataMember]
        public string UserLicense { get; set; }

		#endregion
	}
}
