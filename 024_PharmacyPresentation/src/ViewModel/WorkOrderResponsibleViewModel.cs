/*
 * Read-only list item for a person who can be made responsible for a work order, built either from
 * a linked user account or from a patient. Both constructors produce a display name in
 * last-name-first format.
 */
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Interface;
using Pharmacy.DataContract.Patient;
using System;

namespace Pharmacy.Presentation.ViewModel
{
    public class WorkOrderResponsibleViewModel
    {
        #region Constructors

        /// <summary>
        /// The account path takes the display name from the main account, and keeps the account's
        /// unique id and its linked patient.
        /// </summary>
        public WorkOrderResponsibleViewModel(PharmacyLinkUserAccountDataContract pharmacyLinkUserAccount)
        {
            DisplayName = pharmacyLinkUserAccount.MainAccountFullName(FullNameFormat.LastNameFirstName);
            LastName = pharmacyLinkUserAccount.LastName;
            FirstName = pharmacyLinkUserAccount.FirstName;
            PharmacyLinkUserAccountUniqueId = pharmacyLinkUserAccount.UniqueId;
            Patient = pharmacyLinkUserAccount.Patient;
        }

        public WorkOrderResponsibleViewModel(PatientDataContract patient)
        {
            // The cast selects the IPersonDataContract FullName overload for the patient.
            DisplayName = ((IPersonDataContract)patient).FullName(FullNameFormat.LastNameFirstName);
            LastName = patient.LastName;
            FirstName = patient.FirstName;
            PharmacyLinkUserAccountUniqueId = null;
            Patient = patient;
        }

        #endregion Constructors

        #region Properties

        public string DisplayName { get; }

        public string LastName { get; }

        public string FirstName { get; }

        /// <summary>
        /// Null when the item was built from a patient alone.
        /// </summary>
        public Guid? PharmacyLinkUserAccountUniqueId { get; }

        public PatientDataContract Patient { get; }

        #endregion Properties
    }
}
