/*
 * Searches third parties that have cards, entirely in memory, and yields one row per matching
 * third-party and card pair for an autocomplete grid. The list is read through the lazily created
 * insurance data handler, with deactivated third parties dropped. The filtered list is then cached
 * in _insuranceListWithCards. The cache is cleared on a CardChangedEvent and on a language change,
 * so the next search reads it again. Each search replaces the displayed results and also stores
 * them in _results for Results().
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Controls;
using Pharmacy.DataContract.Patient;
using Pharmacy.Presentation.DataHandler;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.Presentation.ViewModel.Interface;
using Pharmacy.Presentation.ViewModel.Resources;
using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM;
using Microsoft.Practices.Prism.ViewModel;

namespace Pharmacy.Presentation.ViewModel
{
    public class PatientThirdPartyCardSeachViewModel : AutoCompleteSearchViewModel<ThirdPartyAndCardSearchResultDataContract>, IPatientThirdPartyCardSeachViewModel
    {
        /// <summary>
        /// Rows produced by the most recent Search(bool) run; null until one has run.
        /// </summary>
        List<ThirdPartyAndCardSearchResultDataContract> _results;
        private readonly Lazy<IInsuranceDataHandler> _insuranceDataHandler;

        public IInsuranceDataHandler InsuranceDataHandler
        {
            get { return _insuranceDataHandler.Value; }
        }

        private ObservableConcurrentCollection<InsuranceDataContract> _insuranceListWithCards= null;
        public ObservableConcurrentCollection<InsuranceDataContract> InsuranceListWithCards
        {
            get { return _insuranceListWithCards; }
            set
            {
                _insuranceListWithCards = value;
                // Only assignments through this setter notify; the cache resets and the refill in
                // Search write the field directly and raise no change.
                RaisePropertyChanged(() => InsuranceListWithCards);
            }
        }
        private void OnCardChangedEvent(CardChangedEvent obj)
        {
            // Clearing the cache forces the next Search to reload third parties and their cards
            // from the data handler.
            _insuranceListWithCards = null;
        }
        public override void OnLanguageChange(System.Globalization.CultureInfo culture)
        {
            InitializeThirdPartyAndCardDataGridColumns();
            // The cache is dropped as well, so names are read again before the next match.
            _insuranceListWithCards = null;
        }
        /// <summary>
        /// Search runs to completion inside the call, so no search started here is left pending to
        /// cancel.
        /// </summary>
        protected override void CancelAllSearch()
        {

        }

        public void Search()
        {

        }
        protected override void Search(bool direct = false)
        {
            List<ThirdPartyAndCardSearchResultDataContract> data = new List<ThirdPartyAndCardSearchResultDataContract>();
            // Null means never loaded or invalidated; an empty collection counts as loaded and is
            // not read again.
            if (_insuranceListWithCards == null)
            {
                var insuranceListWithCards = this.InsuranceDataHandler.ReadAllWithCards();
                _insuranceListWithCards = new ObservableConcurrentCollection<InsuranceDataContract>(insuranceListWithCards.Where(i => !i.IsThirdPartyDeactivated()));
            }

            foreach (var insuranceCard in _insuranceListWithCards)
            {
                // A match on the third-party name takes all its cards; otherwise only cards whose
                // own name matches are kept. For the search string "blue", a third party "Blue
                // Shield" with two cards gives two rows, and "Acme" with one card "Blue Plan"
                // gives one row. An empty search string matches at index 0, so every card is
                // listed.
                if (insuranceCard.Name.Current.IndexOf(SearchString, StringComparison.InvariantCultureIgnoreCase) >= 0)
                {
                    data.AddRange(insuranceCard.Cards.Select(card => new ThirdPartyAndCardSearchResultDataContract()
                    {
                        ThirdParty = insuranceCard.Name.Current,
                        ThirdPartyUID = insuranceCard.UniqueId,
                        Card = card.Name.Current,
                        CardUID = card.UniqueId
                    }));
                }
                else
                {
                    var thirdPartyAndCard =
                        insuranceCard.Cards.Where(a => a.Name.Current.IndexOf(SearchString, StringComparison.InvariantCultureIgnoreCase) >= 0);
                    data.AddRange(thirdPartyAndCard.Select(card => new ThirdPartyAndCardSearchResultDataContract()
                    {
                        ThirdParty = insuranceCard.Name.Current,
                        ThirdPartyUID = insuranceCard.UniqueId,
                        Card = card.Name.Current,
                        CardUID = card.UniqueId
                    }));
                }
            }

            _results = data;
            // An empty list is passed as null, while _results keeps the empty list.
            SetSearchResults(data.Count > 0 ? data : null);
        }
        public PatientThirdPartyCardSeachViewModel(Func<IInsuranceDataHandler> insuranceDataHandler)
            : base(typeof(PatientThirdPartyCardSeachViewModel).Name)
        {
            _insuranceDataHandler = new Lazy<IInsuranceDataHandler>(insuranceDataHandler);
            // The subscription lets card changes made elsewhere invalidate the cache.
            EventManager.Subscribe<CardChangedEvent>(OnCardChangedEvent);
            this.InitializeThirdPartyAndCardDataGridColumns();
        }
        public List<ThirdPartyAndCardSearchResultDataContract> Results()
        {
            // This binds to the parameterless public Search, which does nothing. The list returned
            // is therefore the one stored by the last Search(bool) run, or null if none has run.
            Search();
            return _results;
        }

        private void InitializeThirdPartyAndCardDataGridColumns()
        {
			// Two columns bind directly to each row's ThirdParty and Card strings; headers are
			// read from resources in the current culture.
			this.SearchResultsDataGridColumns = new ObservableConcurrentCollection<DataGridColumn>
            {
                 new DataGridTextColumn
                 {
                    Header = PatientThirdPartyCardSearchViewModel.ThirdParty,
                    Binding =  new System.Windows.Data.Binding(ExtractPropertyName(() => new ThirdPartyAndCardSearchResultDataContract().ThirdParty))
                 }, 
                new DataGridTextColumn
                    {
                        Header = PatientThirdPartyCardSearchViewModel.Card,
                        Binding =  new System.Windows.Data.Binding(ExtractPropertyName(() => new ThirdPartyAndCardSearchResultDataContract().Card))
                    }
                 
           };

        }
    }
}
