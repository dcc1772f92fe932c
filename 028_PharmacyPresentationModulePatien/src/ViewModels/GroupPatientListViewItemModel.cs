/*
 * Row model for one patient in a group list. It wraps a GroupPatientListDataContract and exposes
 * its fields as read-only display properties, plus a formatted name and a deactivation flag
 * computed against today's date. SetGroupPatientListItemData stores the contract. Every display
 * property dereferences PatientGroup, so the contract must be set before they are read.
 * AssignDataContext writes nothing back.
 */
using Infrastructure.Common.Helpers;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Container.Interface.Patient;
using Pharmacy.Presentation.ViewModelService.Navigation;
using System;
using Infrastructure.Common.Exception;
using Pharmacy.DataContract.Patient;
using Pharmacy.Presentation.ViewportManager;

namespace Pharmacy.Presentation.Module.Patient.ViewModels
{
    public class GroupPatientListViewItemModel : ContainerViewModel<GroupPatientListDataContract>, IGroupPatientListViewItemModel
    {
        public GroupPatientListViewItemModel()
            : base(typeof(GroupPatientListViewItemModel).Name)
        {

        }

        #region Properties

        /// <summary>
        /// Set only through AssignBinding, and from outside through the public setter. It raises no
        /// change notification.
        /// </summary>
        public GroupPatientListDataContract PatientGroup { get; set; }

        /// <summary>
        /// Each name part gets its alternate in parentheses only when the alternate is non-empty.
        /// Example: last name A, alternate last name B, first name C and no alternate first name
        /// gives "A (B), C". The paging rows built by the list give "..., ...".
        /// </summary>
        public string PatientName => $"{PatientGroup.PatientLastName + (string.IsNullOrEmpty(PatientGroup.PatientAlterLastName) ? string.Empty : $" ({PatientGroup.PatientAlterLastName})")}, {PatientGroup.PatientFirstName + (string.IsNullOrEmpty(PatientGroup.PatientAlterFirstName) ? string.Empty : $" ({PatientGroup.PatientAlterFirstName})")}";
        public string Wing => PatientGroup.Wing;
        public string Floor => PatientGroup.Floor;
        public string Room => PatientGroup.Room;
        public string Bed => PatientGroup.Bed;
        public string Table => PatientGroup.Table;
        public Guid PatientUniqueId => PatientGroup.PatientUniqueId;
        /// <summary>
        /// Recomputed on each read from the departure and return dates and DateTime.Today. No
        /// notification is raised when its value changes.
        /// </summary>
        public bool IsTemporarilyDeactivated => PatientGroupHelper.IsTemporarilyDeactivated(PatientGroup.DepartureDate, PatientGroup.ReturnDate, DateTime.Today, false);

        #endregion

        #region Method

        /// <summary>
        /// A null argument leaves PatientGroup as it was; it is not cleared.
        /// </summary>
        public void SetGroupPatientListItemData(GroupPatientListDataContract groupPatientList)
        {
            Active = false;
            Loading = true;

            ClearDirtyFlags();
            if (groupPatientList != null)
            {
                AssignBinding(groupPatientList);
            }

            Active = true;
            Loading = false;
        }

        #endregion

        #region Implements of INavigationAware

        protected override bool IsNavigationTarget(NavigationRequestType requestType, ViewParameterCollection parameterCollection) => throw new RequestNavigateDeprecatedException(GetType(), requestType.ToString());

        protected override NavigationResult OnNavigatedTo(NavigationRequestType requestType, ViewParameterCollection parameterCollection) => throw new RequestNavigateDeprecatedException(GetType(), requestType.ToString());

        #endregion

        /// <summary>
        /// Intentionally empty: the row is display-only and copies nothing into the contract.
        /// </summary>
        public void AssignDataContext(ref GroupPatientListDataContract dataContract)
        {

        }

        #region Bindable Property

        private void AssignBinding(GroupPatientListDataContract patientGroup)
        {
            PatientGroup = patientGroup;
        }

        #endregion
    }
}
