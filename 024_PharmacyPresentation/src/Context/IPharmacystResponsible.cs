using Infrastructure.DataContract.CDM;
using Pharmacy.Presentation.Controller.Params;
using System;

namespace Pharmacy.Presentation.Context
{
    /// <summary>
    /// Gets the pharmacyst responsible wich will assume legal role of pharmacist (substitution legal criterias...)
    /// </summary>
    public interface IPharmacystResponsible
    {
        /// <summary>
        /// Witness (could be same as apply...)
        /// </summary>   
        Guid Pharmacyst { get; set; }

        /// <summary>
        /// l'utilisateur qui preside la session pharmacist/technician 
        /// </summary>
        Guid UserUniqueId { get; set; }

        /// <summary>
        /// Display name of the responsible user.
        /// </summary>
        string UserFullName { get; set; }

        /// <summary>
        /// Health professional record of the responsible pharmacist.
        /// </summary>
        HealthProfessionalDataContract HealthProfessional { get; set; }
    }
}
