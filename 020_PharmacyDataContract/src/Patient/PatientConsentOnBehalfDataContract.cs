/*
 * Records the person acting for a patient on a consent: name, street address parts, province,
 * postal code, country id and a link value. Clone builds a new instance and fills it through
 * CopyTo. CopyTo is public, so a caller can also copy into an existing object.
 */
using System;
using System.Runtime.Serialization;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Validator;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

namespace Pharmacy.DataContract.Patient
{
    [DataContract]
    public class PatientConsentOnBehalfDataContract : DataContractBase, ICloneable
    {
        [DataMember]
        public string FirstName { get; set; }

        [DataMember]
        public string LastName { get; set; }
        

        /// <summary>
        /// Validation accepts only whole numbers from 1 to Int32.MaxValue with both ends included,
        /// so 0 or -5 fail.
        /// </summary>
        [DataMember]
        [NullIntegerRangeValidator(1, RangeBoundaryType.Inclusive, Int32.MaxValue, RangeBoundaryType.Inclusive, true)]
        public int? StreetNumber { get; set; }

        [DataMember]
        public string StreetName { get; set; }

        [DataMember]
        public string StreetApp { get; set; }

        [DataMember]
        public string City { get; set; }

        [DataMember]
        public EnumCanadaProvince Province { get; set; }

        [DataMember]
        public string PostalCode { get; set; }

        [DataMember]
        public Guid Country { get; set; }

        [DataMember]
        public string Link { get; set; }

        public virtual object Clone()
        {
            PatientConsentOnBehalfDataContract consent = new PatientConsentOnBehalfDataContract();
            CopyTo(consent);
            return consent;
        }

        /// <summary>
        /// Copies the ten fields declared in this class. Id, UniqueId and any other members
        /// inherited from DataContractBase keep whatever values the target already has.
        /// </summary>
        public void CopyTo(PatientConsentOnBehalfDataContract patientConsentOnBehalf)
        {
            patientConsentOnBehalf.FirstName = FirstName;
            patientConsentOnBehalf.LastName = LastName;
            patientConsentOnBehalf.StreetNumber = StreetNumber;
            patientConsentOnBehalf.StreetName = StreetName;
            patientConsentOnBehalf.StreetApp = StreetApp;
            patientConsentOnBehalf.City = City;
            patientConsentOnBehalf.Province = Province;
            patientConsentOnBehalf.PostalCode = PostalCode;
            patientConsentOnBehalf.Country = Country;
            patientConsentOnBehalf.Link = Link;
        }
    }
}
