using System;
using Infrastructure.DataContract.CDM;
using Pharmacy.Presentation.Context;

namespace Pharmacy.Presentation
{
    /// <summary>
    /// A sub set of the Pharmacyst referent
    /// Old version of the Security PharmacystResponsible object is used throughout the Client
    /// </summary>
    public class PharmacystResponsible : IPharmacystResponsible
    {
        /// <summary>Gets or sets the pharmacyst.</summary>
        /// <value>The pharmacyst.</value>
        public Guid Pharmacyst { get; set; }

        /// <summary>Gets or sets the unique id of the user.</summary>
        /// <value>The unique id of the user.</value>
        public Guid UserUniqueId { get; set; }

        /// <summary>Gets or sets the user full name.</summary>
        /// <value>The user full name.</value>
        public string UserFullName { get; set; }

        /// <summary>Gets or sets the health professional.</summary>
        /// <value>The health professional.</value>
        public HealthProfessionalDataContract HealthProfessional { get; set; }
    }
}
