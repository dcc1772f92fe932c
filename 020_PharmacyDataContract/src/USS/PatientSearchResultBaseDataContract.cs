using Infrastructure.DataContract;
using Infrastructure.DataContract.Address;
using Infrastructure.DataContract.CDM;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Prescription;
using Pharmacy.DataContract.TaskItem;
using Pharmacy.DataContract.Transaction;
using System;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.USS
{
    /// <summary>
    /// [DC]
    /// </summary>
    [DataContract]
    public class PatientSearchResultBaseDataContract : DataContractBase
    {
        /// <summary>
        /// [DC]
        /// </summary>
        [DataMember]
        public string FirstName { get; set; }

        /// <summary>
        /// [DC]
        /// </summary>
        [DataMember]
        public string LastName { get; set; }


        /// <summary>
        /// [DC]
        /// </summary>
        [DataMember]
        public Infrastructure.DataContract.Enum.PersonGender Gender { get; set; }

        /// <summary>
        /// [DC]
        /// </summary>
        [DataMember]
        public DateTime? BirthDate { get; set; }

        /// <summary>
        /// [DC]
        /// </summary>
        [DataMember]
        public string Phn { get; set; }

        /// <summary>
        /// [DC]
        /// </summary>
        [DataMember]
        public AddressDataContract Address { get; set; }

        /// <summary>
        /// [DC]
        /// </summary>
        [DataMember]
        public string PhoneNumber { get; set; }

        /// <summary>
        /// [DC]
        /// </summary>
        [DataMember]
        public string PhoneNumberExtension { get; set; }
    }
}
