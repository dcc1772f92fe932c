using System;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Commerce.Attributes;
using Infrastructure.DataContract.Validator;
using Newtonsoft.Json;

namespace Infrastructure.DataContract.Commerce
{
    /// <summary>
    /// System initialization options.
    /// </summary>
    [DataContract]
    public class SystemInitializationDataContract
    {
        /// <summary>
        /// Gets or sets a value indicating whether [force initialization].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [force initialization]; otherwise, <c>false</c>.
        /// </value>
        [DataMember]
        [WebApi]
        public Boolean ForceInitialization { get; set; }



        /// <summary>
        /// Gets or sets a value indicating whether [accounts initialization].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [accounts initialization]; otherwise, <c>false</c>.
        /// </value>
        [DataMember]
        [WebApi]
        public Boolean AccountsInitialization { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [anomalies initialization].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [anomalies initialization]; otherwise, <c>false</c>.
        /// </value>
        [DataMember]
        [WebApi]
        public Boolean AnomaliesInitialization { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [transactions initialization].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [transactions initialization]; otherwise, <c>false</c>.
        /// </value>
        [DataMember]
        [WebApi]
        public Boolean TransactionsInitialization { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [clients initialization].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [clients initialization]; otherwise, <c>false</c>.
        /// </value>
        [DataMember]
        [WebApi]
        public Boolean ClientsInitialization { get; set; }
    }
}
