/*
 * Holds a patient's vaccination appointments as item view models in an observable collection and
 * exposes a sorted ListCollectionView over that collection for binding. SetBinding replaces the
 * whole contents, ordering the summaries by start date, then raises change notifications for the
 * view and for HasItem. The view is built lazily on first read and wraps the Binding collection,
 * and its sort description is reapplied on every read.
 */
using System.ComponentModel;
using System.Linq;
using System.Windows.Data;
using Pharmacy.DataContract.Agenda;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Container.Interface.Patient;
using Pharmacy.Presentation.Helpers;

namespace Pharmacy.Presentation.Module.Patient.ViewModels
{
    /// <summary>The patient vaccination appointments view model.</summary>
    public class PatientVaccinationAppointmentsViewModel : ContainerViewModel<ObservableConcurrentCollection<PatientVaccinationAppointmentItemViewModel>>, IPatientVaccinationAppointmentsViewModel
    {
        /// <summary>The _item collection.</summary>
        private ListCollectionView _itemCollection;

        /// <summary>Initializes a new instance of the <see cref="PatientVaccinationAppointmentsViewModel" /> class.</summary>
        public PatientVaccinationAppointmentsViewModel() : base(typeof (PatientVaccinationAppointmentsViewModel).Name)
        {
            // Starts with an empty collection so HasItem and ItemCollection have a source before
            // SetBinding is first called.
            Binding = new ObservableConcurrentCollection<PatientVaccinationAppointmentItemViewModel>(new PatientVaccinationAppointmentItemViewModel[0]);
        }

        /// <summary>The set binding.</summary>
        /// <param name="patientAppointmentSummaries">The patient appointment summaries.</param>
        public void SetBinding(PatientAppointmentSummaryDataContract[] patientAppointmentSummaries)
        {
            Binding.Clear();
            // A null array adds an empty set instead of throwing. The view is also sorted on
            // "Binding.StartDate", so both orderings give ascending start dates.
            Binding.AddRange(patientAppointmentSummaries?.OrderBy(cl => cl.StartDate).Select(i => new PatientVaccinationAppointmentItemViewModel(i)).ToArray() ?? new PatientVaccinationAppointmentItemViewModel[0]);
            RaisePropertyChanged(() => ItemCollection);
            RaisePropertyChanged(() => HasItem);
        }

        /// <summary>The raise binding changed.</summary>
        protected virtual void RaiseBindingChanged()
        {
            RaisePropertyChanged(() => Binding);
            RaisePropertyChanged(() => ItemCollection);
            // Refresh re-applies the view's sort after the notifications, because edits to
            // existing items are not re-sorted on their own.
            ItemCollection.Refresh();
        }

        /// <summary>The refresh item collection.</summary>
        public void RefreshItemCollection()
        {
            RaisePropertyChanged(() => ItemCollection);
        }

        /// <summary>The assign data context.</summary>
        /// <param name="dataContract">The data contract.</param>
        public void AssignDataContext(ref PatientAppointmentSummaryDataContract[] dataContract)
        {
        }

        /// <summary>Gets the item collection.</summary>
        public ListCollectionView ItemCollection
        {
            get
            {
                // The view is created once and kept, wrapping the Binding collection that exists
                // at the first read.
                if (_itemCollection == null)
                {
                    _itemCollection = new ListCollectionView(Binding);
                }
                // Clearing before adding keeps exactly one sort description however often the
                // getter runs. The path goes through each item's Binding to reach StartDate.
                _itemCollection.SortDescriptions.Clear();
                _itemCollection.SortDescriptions.Add(new SortDescription("Binding.StartDate", ListSortDirection.Ascending));
                return _itemCollection;
            }
        }

        /// <summary>Gets a value indicating whether this instance has item.</summary>
        public bool HasItem
        {
            // False both when Binding is null and when it holds no items.
            get { return Binding != null && Binding.Any(); }
        }
    }
}
