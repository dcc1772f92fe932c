/*
 * Keeps a patient's vaccination boosters in one collection and shows them through a filtered view
 * sorted by date. SetBinding refills that collection. Two boolean toggles each add or remove one
 * VaccineBoosterStatus in a shared list that the view's filter reads. Each of these changes
 * notifies ItemCollection and HasBoosters so bound controls re-read the view.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Data;
using Infrastructure.DataContract.Enum;
using Pharmacy.DataContract.Patient;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Container.Interface.Patient;
using Pharmacy.Presentation.Helpers;

namespace Pharmacy.Presentation.Module.Patient.ViewModels
{
    public class VaccinationBoostersViewModel :
        ContainerViewModel<ObservableConcurrentCollection<VaccinationBoosterDataContract>>,
        IVaccinationBoostersViewModel
    {
        private ListCollectionView _itemCollection;
        private bool _showPendingBoosters;
        private bool _showPlannedBoosters;

        /// <summary>
        /// Statuses a booster must have to pass the view filter. The toggle setters change it only
        /// when their value really changes, so each status is held at most once.
        /// </summary>
        private readonly List<VaccineBoosterStatus> FilteredBoosterStatus;

        public VaccinationBoostersViewModel()
            : base(typeof(VaccinationBoostersViewModel).Name)
        {
            // Must exist before SetDefaultFilters, because the toggle setters write to this list.
            FilteredBoosterStatus = new List<VaccineBoosterStatus>();
            SetDefaultFilters();

            Binding = new ObservableConcurrentCollection<VaccinationBoosterDataContract>(new VaccinationBoosterDataContract[0]);
        }

        /// <summary>
        /// After construction the list holds only Pending. If planned boosters are turned on later,
        /// the list becomes Pending, Planned. Calling this again leaves Pending as it is, because
        /// it is already true, and removes Planned.
        /// </summary>
        public void SetDefaultFilters()
        {
            ShowPendingBoosters = true;
            ShowPlannedBoosters = false;
        }

        public void SetBinding(VaccinationBoosterDataContract[] vaccinationBoosters)
        {
            // Refills the same collection instance, so the view created over it in ItemCollection
            // stays attached. A null array leaves the collection empty; otherwise items are added
            // in ascending BoosterDate order.
            Binding.Clear();
            Binding.AddRange(vaccinationBoosters != null
                                 ? (from v in vaccinationBoosters orderby v.BoosterDate select v).ToArray()
                                 : new VaccinationBoosterDataContract[0]);
            RaisePropertyChanged(() => ItemCollection);
            RaisePropertyChanged(() => HasBoosters);
        }

        public void AssignDataContext(ref VaccinationBoosterDataContract[] dataContract)
        {
        }

        public ListCollectionView ItemCollection
        {
            get
            {
                if (_itemCollection == null)
                {
                    // Created on first read and reused after that.
                    _itemCollection = new ListCollectionView(Binding);
                }

                _itemCollection.SortDescriptions.Clear();
                _itemCollection.SortDescriptions.Add(new System.ComponentModel.SortDescription(
                    "BoosterDate", System.ComponentModel.ListSortDirection.Ascending));

                // The filter is reassigned on every read, which makes the view re-check each item
                // against the current status list; this is how toggle changes show up once
                // ItemCollection is re-read. Items that are not VaccinationBoosterDataContract are
                // excluded.
                _itemCollection.Filter = item =>
                {
                    var result = item as VaccinationBoosterDataContract;

                    if (result == null) return false;

                    return FilteredBoosterStatus.Contains(result.BoosterStatus);
                };

                return _itemCollection;
            }
        }

        public bool HasBoosters
        {
            // Count on a ListCollectionView counts only the items that pass the filter. So this is
            // false when boosters exist but none has a selected status.
            get { return ItemCollection != null && ItemCollection.Count > 0; }
        }

        public bool ShowPendingBoosters
        {
            get => _showPendingBoosters;
            set
            {
                if (_showPendingBoosters != value)
                {
                    _showPendingBoosters = value;
                    RaisePropertyChanged(() => ShowPendingBoosters);

                    if (_showPendingBoosters)
                    {
                        FilteredBoosterStatus.Add(VaccineBoosterStatus.Pending);
                    }
                    else
                    {
                        FilteredBoosterStatus.Remove(VaccineBoosterStatus.Pending);
                    }

                    RaisePropertyChanged(() => ItemCollection);
                    RaisePropertyChanged(() => HasBoosters);
                }
            }
        }

        public bool ShowPlannedBoosters
        {
            get => _showPlannedBoosters;
            set
            {
                if (_showPlannedBoosters != value)
                {
                    _showPlannedBoosters = value;
                    RaisePropertyChanged(() => ShowPlannedBoosters);

                    if (_showPlannedBoosters)
                    {
                        FilteredBoosterStatus.Add(VaccineBoosterStatus.Planned);
                    }
                    else
                    {
                        FilteredBoosterStatus.Remove(VaccineBoosterStatus.Planned);
                    }

                    RaisePropertyChanged(() => ItemCollection);
                    RaisePropertyChanged(() => HasBoosters);
                }
            }
        }
    }
}
