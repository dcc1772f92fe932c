/*
 * Criteria for a provider detail lookup: a name, a license, and a professional type given three
 * ways, as an enum, a Guid and a codeset.
 */
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Message;
using System;

namespace Pharmacy.DataContract.DIS
{
    public class DisProviderDetailRequestDataContract: BaseDisRequest
    {
        public string LastName { get; set; }

        public string FirstName { get; set; }

        public StandardProfessionalType ProfessionalType { get; set; }

        public string ProfessionalLicense { get; set; }

        public Guid ProfessionalTypeUniqueId { get; set; }

        public CodesetDataContract ProfessionalTypeCodeset { get; set; }

    }
}
