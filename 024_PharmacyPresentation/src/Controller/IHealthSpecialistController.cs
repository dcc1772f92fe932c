/*
 * Declares the operations on one health professional's links: reading the establishments and
 * specialties associated with the professional's unique id, and associating a new establishment.
 * That association returns the link object, a HealthProfessionalEstablishmentDataContract, rather
 * than the establishment passed in.
 */
using Infrastructure.DataContract.CDM;
using System;
using System.Collections.Generic;

namespace Pharmacy.Presentation.Controller
{
    /// <summary>
    /// ReadAllAssociatedSpeciality has two overloads with the same id parameter. One blocks and
    /// returns a List, and the other returns nothing and hands the List to the callback.
    /// Establishments are read only in the blocking form, and they come back as an array rather
    /// than a List.
    /// </summary>
    public interface IHealthSpecialistController
    {
        /// <summary>
        /// Read all HealthProfessionalEstablishment for health card resolver
        /// </summary>
        /// <param name="healthProfessionalUniqueId">professional unique Id</param>
        /// <returns>return all HealthProfessionalEstablishment</returns>
        HealthProfessionalEstablishmentDataContract[] ReadAllAssociatedEstablishment(Guid healthProfessionalUniqueId);

        /// <summary>
        /// Read all HealthProfessionalSpecialty for health card resolver
        /// </summary>
        /// <param name="healthProfessionalUniqueId">professional unique Id</param>
        /// <returns>return all HealthProfessionalSpeciality</returns>
        List<HealthProfessionalSpecialtyDataContract> ReadAllAssociatedSpeciality(Guid healthProfessionalUniqueId);

        /// <summary>
        /// Associates an establishment to the professional
        /// </summary>
        /// <param name="healthProfessionalUniqueId">The professional unique identifier</param>
        /// <param name="establishment">The establishment</param>
        /// <returns>The establishment associated to the professional</returns>
        HealthProfessionalEstablishmentDataContract AddNewEstablishment(Guid healthProfessionalUniqueId, EstablishmentDataContract establishment);

        /// <summary>
        /// Read all health professional specialities
        /// </summary>
        /// <param name="healthProfessionalUniqueId">The oid of the health professional</param>
        /// <param name="callback">List of health professional specialities</param>
        void ReadAllAssociatedSpeciality(Guid healthProfessionalUniqueId, Action<List<HealthProfessionalSpecialtyDataContract>> callback);
    }
}
