using System.Runtime.Serialization;

namespace Infrastructure.DataContract.CDM
{
    /// <summary>
    /// This data contract is used to read my account criteria.
    /// </summary>
    [DataContract]    
    public class ReadMyApplicationUserAccountDataContract
    {
        /// <summary>
        /// This property stores the login.
        /// </summary>
        [DataMember]
        public string Login { get; set; }

        /// <summary>
        /// This property stores the password.
        /// </summary>
        [DataMember]        
        public string Password { get; set; }

        /// <summary>
        /// This property stores the boolean indicating if the user should read the terms and conditions.
        /// </summary>
        [DataMember]
        public bool ReadTermsAndConditions { get; set; }        
    }
}
