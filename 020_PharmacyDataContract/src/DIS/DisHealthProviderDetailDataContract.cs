/*
 * Describes one health provider found by a provider detail lookup: identity, license, professional
 * type and location contact fields. DisProviderDetailResponseDataContract holds a list of these.
 */
using Infrastructure.DataContract;
using System;

namespace Pharmacy.DataContract.DIS
{
    public class DisHealthProviderDetailDataContract: DataContractBase
    {

        public string ProviderId { get; set; }

        public string FirstName { get; set; }

        public string LastName { get; set; }

        public string Gender { get; set; }

        public string ProfessionalLicense { get; set; }

        /// <summary>
        /// This is a non-nullable Guid, so when nothing sets it, it holds Guid.Empty rather than
        /// null. The type is also given by name and code system as strings.
        /// </summary>
        public Guid ProfessionalTypeUniqueId { get; set; }

        public string ProfessionalTypeName { get; set; }

        public string ProfessionalTypeCodeSystem { get; set; }

        public string FacalityId { get; set; }

        public string Address { get; set; }

        public string City { get; set; }

        public string Province { get; set; }

        public string Country { get; set; }

        public string PostalCode { get; set; }

        public string PhoneNumber { get; set; }

        public string FaxNumber { get; set; }

        public string LocationName { get; set; }
    }
}
