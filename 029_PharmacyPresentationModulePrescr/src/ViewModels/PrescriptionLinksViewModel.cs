/*
 * Turns a list of prescription link contracts into clickable item wrappers and reports clicks as a
 * PrescriptionLinksEvent. Load keeps the raw list in Binding and rebuilds the items from it. Two
 * commands, one for the link and one for its description, share a single handler and differ only
 * in the DescriptionSelected flag sent with the clicked item's contract. A language change
 * re-notifies the list and asks each item to refresh itself.
 */
using Pharmacy.Presentation.Container.Event.Prescription;
using Pharmacy.Presentation.Container.Event.Prescription.Argument;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.ViewModelService.Converter;

namespace Pharmacy.Presentation.Module.Prescription.ViewModels
{
    using Pharmacy.Presentation.Container;
    using System.Collections.Generic;
    using System.ComponentModel;
    using Microsoft.Practices.ObjectBuilder2;
    using Microsoft.Practices.Prism.Commands;
    using Pharmacy.DataContract.Prescription;
    using Pharmacy.Presentation.Module.Prescription.Interface;
    using System.Linq;
    using ViewModelService.Converter;

    [TypeConverter(typeof(ViewModelConverter<HistoryDipensesViewModel, IPrescriptionLinksViewModel>))]
    public class PrescriptionLinksViewModel : ContainerViewModel<List<PrescriptionLinkedBaseDataContract>>,
        IPrescriptionLinksViewModel
    {
        private ObservableConcurrentCollection<PrescriptionLinksViewItemModel>
            _prescriptionLinks;

        public PrescriptionLinksViewModel()
            : base(typeof(PrescriptionLinksViewModel).FullName)
        {
            this.PrescriptionLinksViewLinked = new DelegateCommand<PrescriptionLinksViewItemModel>(this.PrescriptionLinksViewLinkedExecute);
            this.PrescriptionLinksViewDescriptionLinked =
                new DelegateCommand<PrescriptionLinksViewItemModel>(this.PrescriptionLinksViewDescriptionLinkedExecute);
        }

        public void Load(List<PrescriptionLinkedBaseDataContract> data)
        {
            Binding = data;
            // The old items are cleared first, so loading null leaves no links from an earlier
            // Load on display.
            PrescriptionLinks = null;
            if (Binding == null)
            {
                return;
            }
            // Each contract gets its own wrapper, in the order of the incoming list.
            PrescriptionLinks = new ObservableConcurrentCollection<PrescriptionLinksViewItemModel>(Binding.Select(pl=>new PrescriptionLinksViewItemModel(pl)));
        }

        public ObservableConcurrentCollection<PrescriptionLinksViewItemModel> PrescriptionLinks
        {
            get
            {
                return this._prescriptionLinks;
            }
            set
            {
                this._prescriptionLinks = value;
                this.RaisePropertyChanged(() => this.PrescriptionLinks);
            }
        }

        public DelegateCommand<PrescriptionLinksViewItemModel> PrescriptionLinksViewLinked { get; private set; }
        private void PrescriptionLinksViewLinkedExecute(PrescriptionLinksViewItemModel viewItem)
        {
            this.LinkClicked(viewItem, false);
        }

        public DelegateCommand<PrescriptionLinksViewItemModel> PrescriptionLinksViewDescriptionLinked { get; private set; }
        private void PrescriptionLinksViewDescriptionLinkedExecute(PrescriptionLinksViewItemModel viewItem)
        {
            this.LinkClicked(viewItem, true);
        }

        private void LinkClicked(PrescriptionLinksViewItemModel viewItem, bool descriptionSelected)
        {
            // A command invoked without an item does nothing, so no event is raised with a null
            // contract.
            if (viewItem == null)
            {
                return;
            }

            // Sends the contract held by the item, so listeners receive the data object rather
            // than the view wrapper.
            Raise(new PrescriptionLinksViewModelEvent.PrescriptionLinksEvent(this,
                new PrescriptionLinksClickArgument() { PrescriptionLinked = viewItem.GetDataContract(), DescriptionSelected = descriptionSelected }));
        }

        public override void OnLanguageChange(System.Globalization.CultureInfo culture)
        {
            base.OnLanguageChange(culture);

            // Nothing is loaded when the list is null, so there is nothing to refresh.
            if (this.PrescriptionLinks != null)
            {
                this.RaisePropertyChanged(() => this.PrescriptionLinks);
                // The list notification is raised first, and then each item refreshes its own
                // contents for the new culture.
                this.PrescriptionLinks.ForEach(pl => pl.RefreshItem());
            }
        }
    }
}
