/*
 * Holds the patient's pending vaccinations in an observable collection that serves as this view
 * model's binding. Views see them through a sorted ListCollectionView and a HasItem flag.
 * SetBinding replaces the contents and notifies both properties.
 */
using System.Linq;
using System.Windows.Data;
using System.ComponentModel;
using System.Collections.Generic;
using Infrastructure.Common.Extension;
using Infrastructure.Common.Helpers;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Helper;
using Pharmacy.Presentation.Container;
using Pharmacy.DataContract.Patient;
using Pharmacy.Presentation.Module.Patient.ViewModels.Resources;
using Pharmacy.Presentation.Container.Interface.Patient;
using Pharmacy.Presentation.Helpers;

namespace Pharmacy.Presentation.Module.Patient.ViewModels
{
    public class PendingVaccinationsViewModel : ContainerViewModel<ObservableConcurrentCollection<Pharmacy.DataContract.Patient.VaccinationDataContract>>, IPendingVaccinationsViewModel
    {
        private ListCollectionView _itemCollection;

        public PendingVaccinationsViewModel() : base(typeof(PendingVaccinationsViewModel).Name)
        {
            this.Binding = new ObservableConcurrentCollection<VaccinationDataContract>(new VaccinationDataContract[] { });
        }

        /// <summary>
        /// A null array clears the list. Otherwise the items are added in ascending
        /// AdministrationDate order.
        /// </summary>
        public void SetBinding(VaccinationDataContract[] vaccinations)
        {
            this.Binding.Clear();
            this.Binding.AddRange(vaccinations != null ? vaccinations.OrderBy(v => v.AdministrationDate).ToArray() : new VaccinationDataContract[] { });

            RaisePropertyChanged(() => ItemCollection);
            RaisePropertyChanged(() => HasItem);
        }

        public void AssignDataContext(ref VaccinationDataContract[] dataContract)
        {
        }

        /// <summary>
        /// The view is created lazily once over Binding and reused afterwards. Its sort
        /// descriptions are cleared and re-added on every read, so ascending administration-date
        /// order is reapplied each time.
        /// </summary>
        public ListCollectionView ItemCollection
        {
            get
            {
                if (_itemCollection == null)
                {
                    _itemCollection = new ListCollectionView(this.Binding);
                }
                _itemCollection.SortDescriptions.Clear();
                _itemCollection.SortDescriptions.Add(new SortDescription(nameof(VaccinationDataContract.AdministrationDate), ListSortDirection.Ascending));

                return _itemCollection;
            }
        }

        /// <summary>
        /// True when the binding collection exists and has at least one vaccination.
        /// </summary>
        public bool HasItem => this.Binding != null && this.Binding.Any();
    }
}
