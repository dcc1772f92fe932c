using Infrastructure.DataContract;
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
    public class PatientSearchParamDataContract : DataContractBase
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
        public DateTime? BirthDate { get; set; }

        /// <summary>
        /// [DC]
        /// </summary>
        [DataMember]
        public Infrastructure.DataContract.Enum.PersonGender? Gender { get; set; }

        /// <summary>
        /// [DC]
        /// </summary>
        [DataMember]
        public string PHN { get; set; }

        /// <summary>
        /// Gets or sets the targets.
        /// </summary>
        /// <value>The targets.</value>
        [DataMember]
        public string[] Targets { get; set; }
    }
}
