/*
 * Drives an editor for one patient insurance coverage: the user picks an insurer and card through
 * a lazily created search view model, and then a beneficiary, names, dates and per-card field
 * values. Picking a card parses that card's XAML canvas and binds it to this view model. Its named
 * text boxes are wired so that load and text-change events fill the FieldCollection dictionary.
 * Almost every setter then calls CanCloseExecute, which checks the input and, only when it is
 * complete, copies the edited state into Binding and sets CanClose, which raises CanCloseChanged.
 * For custom paper-claim cards, the plan type, amount, claim-next-insurer flag and price code are
 * also mirrored into FieldCollection whenever they or the pricing policy change.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Infrastructure.Common;
using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Enum;
using Infrastructure.Workflow.Client.Enum;
using Pharmacy.Common.Converter;
using Pharmacy.DataContract;
using Pharmacy.DataContract.Patient;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.ViewModel.Interface;
using Pharmacy.Presentation.ViewModel.Resources;

using Image = System.Windows.Controls.Image;
using System.Collections.Concurrent;
using CoverageEditorBaseViewModelResource = Pharmacy.Presentation.ViewModel.Resources.CoverageEditorBaseViewModel;

namespace Pharmacy.Presentation.ViewModel
{
    public class CoverageEditorBaseViewModel : ContainerViewModel<PatientCardDataContract>
    {
        /// <summary>
        /// Custom pattern used by FormatCardFieldExpirationDate; in .NET custom formats the '/' is
        /// the date-separator placeholder and takes the separator of the culture used by ToString.
        /// </summary>
        private const string CardFieldDateStorageFormat = "yyyy/MM/dd";
        /// <summary>
        /// Cache of every CardFieldNameEnum value, filled on the first IsKnownName call and reused
        /// for all later text-box name checks.
        /// </summary>
        private IEnumerable<CardFieldNameEnum> _cardFieldNameValues;
        /// <summary>
        /// While true, SetCanvasFromInsuranceCard keeps FieldCollection, beneficiary and dates
        /// instead of clearing them, so a card can be assigned without wiping values already filled
        /// in; derived classes control it.
        /// </summary>
        protected bool _loading = false;

        /// <summary>
        /// Invoked by the CanClose setter on every assignment, even when the value did not change.
        /// </summary>
        public Action CanCloseChanged { get; set; }

        private readonly Lazy<IShellConfigurationManager> _configurationManager;
        /// <summary>
        /// When true and a card was resolved, a search selection leaves that card's current name in
        /// the search box; otherwise the box is emptied.
        /// </summary>
        public bool KeepDescriptionAfterSelection { get; set; }
        /// <summary>
        /// When true, any change to the search string resets the whole editor through ClearAll.
        /// </summary>
        public bool ClearAllOnSearch { get; set; }
        protected IShellConfigurationManager ConfigurationManager
        {
            get
            {
                return _configurationManager.Value;
            }
        }

        /// <summary>
        /// Created on first read of SearchViewModel, which is also where its two events get their
        /// handlers.
        /// </summary>
        private readonly Lazy<IPatientThirdPartyCardSeachViewModel> _searchViewModelFactory;
        public IPatientThirdPartyCardSeachViewModel SearchViewModel
        {
            get
            {
                // IsValueCreated is read before Value, so the handlers are attached only on the
                // read that creates the instance and are never attached twice.
                if (!_searchViewModelFactory.IsValueCreated)
                {
                    _searchViewModelFactory.Value.SearchStringChangingEvent += OnSearchStringChangingEvent;
                    _searchViewModelFactory.Value.SearchResultChosenEvent += OnSearchSelectionEvent;
                }

                return _searchViewModelFactory.Value;
            }
        }

        /// <summary>
        /// Created on first read of PatientPricingPolicy; SetCustomPaperClaimDataInFieldCollection
        /// and CanCloseExecute both read it, so either can trigger creation.
        /// </summary>
        private readonly Lazy<IPatientPricingPolicyViewModel> _patientPricingPolicy;
        public IPatientPricingPolicyViewModel PatientPricingPolicy
        {
            get
            {
                if (!_patientPricingPolicy.IsValueCreated)
                {
                    _patientPricingPolicy.Value.PriceCodeChangedEvent += OnPriceCodeChangedEvent;
                    _patientPricingPolicy.Value.PriceCodeResultChangingEvent += OnPriceCodeResultChangingEvent;
                    _patientPricingPolicy.Value.PriceCodeResultChangedEvent += OnPriceCodeResultChangedEvent;

                    // The pricing child starts in update mode as soon as it is created, before any
                    // handler can run.
                    _patientPricingPolicy.Value.ViewState = ViewState.Update;
                }

                return _patientPricingPolicy.Value;
            }
        }

        public CoverageEditorBaseViewModel(Func<IShellConfigurationManager> configurationManager)
            : base(typeof(CoverageEditorBaseViewModel).Name)
        {
            _configurationManager = new Lazy<IShellConfigurationManager>(configurationManager);

            this._searchViewModelFactory = GetViewModelFactory<IPatientThirdPartyCardSeachViewModel>();
            this._patientPricingPolicy = GetViewModelFactory<IPatientPricingPolicyViewModel>();

            // None is left out of the choices, so None can only mean no selection;
            // MandatoryFieldsAreEmpty treats None as missing for paper-claim cards.
            CurrentCardPlanTypeList = EnumViewModel<CardPlanType>.GetItems(null,
                item => item != CardPlanType.None);
            _loading = false;
        }

        /// <summary>
        /// Resets the editor to an empty state. Clearing CurrentInsuranceCard rebuilds the canvas
        /// when the card actually changes, and each setter after it reruns validation, which fails
        /// from then on because no insurance is set.
        /// </summary>
        public void ClearAll()
        {
            this.CurrentInsurance = null;
            this.CurrentInsuranceCard = null;
            this.CurrentBeneficiary = null;
            this.IsCurrentBeneficiaryFocus = false;
            this.FirstName = null;
            this.LastName = null;
            this.InsuranceComment = null;
            this.Card = null;
            this.ExpirationDate = null;
            this.SpouseBirthDate = null;
            this.FieldCollection = new Dictionary<string, string>();
            // Any active culture name beginning with "en-", such as "en-US", selects English;
            // every other name, including "fr-CA", selects French.
            this.Language = ViewModelFactory.ApplicationContext.ActiveCultureName.StartsWith("en-") ? EnumLanguage.English : EnumLanguage.French;
        }

        private void OnSearchStringChangingEvent(object sender, SearchStringChangedEventArgs e)
        {
            if (this.ClearAllOnSearch)
            {
                this.ClearAll();
            }
        }

        /// <summary>
        /// Applies a search choice. The chosen third party must be in InsuranceListWithCards, since
        /// First throws when nothing matches; an empty choice is ignored.
        /// </summary>
        public void OnSearchSelectionEvent(object sender, SearchResultChosenEventArgs e)
        {
            if (e.Choice == null || e.Choice.Value == null)
            {
                return;
            }

            var selectedCards = (ThirdPartyAndCardSearchResultDataContract)e.Choice.Value;
            this.CurrentInsurance = InsuranceListWithCards.First(insurance => insurance.UniqueId.Equals(selectedCards.ThirdPartyUID));

            // When the insurer has no card array, CurrentInsuranceCard keeps its previous value;
            // when the array has no match, FirstOrDefault sets it to null.
            if (this.CurrentInsurance.Cards != null)
            {
                this.CurrentInsuranceCard = this.CurrentInsurance.Cards.FirstOrDefault(card => card.UniqueId.Equals(selectedCards.CardUID));
            }

            if (this.KeepDescriptionAfterSelection && this.CurrentInsuranceCard != null)
            {
                this.SearchViewModel.SetSearchStringValue(this.CurrentInsuranceCard.Name.Current);
            }
            else
            {
                this.SearchViewModel.SetSearchStringValue(string.Empty);
            }

            // The beneficiary focus flag is set to false and then to true, so a focus binding sees
            // a real change to true and moves focus to the beneficiary picker even when the flag
            // was already true.
            this.SearchViewModel.IsSearchStringFocused = false;
            this.IsCurrentBeneficiaryFocus = false;
            this.IsCurrentBeneficiaryFocus = true;
        }

        /// <summary>
        /// The three pricing-policy handlers do the same thing: push the current price code into
        /// the paper-claim fields, then revalidate.
        /// </summary>
        private void OnPriceCodeChangedEvent(object sender, EventArgs e)
        {
            this.SetCustomPaperClaimDataInFieldCollection();
            this.CanClose = this.CanCloseExecute();
        }

        private void OnPriceCodeResultChangingEvent(object sender, EventArgs e)
        {
            this.SetCustomPaperClaimDataInFieldCollection();
            this.CanClose = this.CanCloseExecute();
        }

        private void OnPriceCodeResultChangedEvent(object sender, EventArgs e)
        {
            this.SetCustomPaperClaimDataInFieldCollection();
            this.CanClose = this.CanCloseExecute();
        }

        private bool _canClose;
        /// <summary>
        /// Has no equality check, so every validation pass notifies the view and the
        /// CanCloseChanged callback.
        /// </summary>
        public bool CanClose
        {
            get
            {
                return this._canClose;
            }
            set
            {
                this._canClose = value;

                RaisePropertyChanged(() => this.CanClose);

                if (this.CanCloseChanged != null)
                {
                    this.CanCloseChanged();
                }
            }
        }

        /// <summary>
        /// Rebuilds the search list from clones of the insurers that are not deactivated, then
        /// strips cards that are not yet available from those list items. A card whose availability
        /// date is later than today is removed unless it is the card already on patientCard. For
        /// example, a card available tomorrow is dropped for a new coverage but kept when it is the
        /// patient's existing card.
        /// </summary>
        public void SetInsuranceListWithCards(ObservableConcurrentCollection<InsuranceDataContract> insuranceListWithCards, PatientCardDataContract patientCard)
        {
            this.SearchViewModel.InsuranceListWithCards = new ObservableConcurrentCollection<InsuranceDataContract>();

            if (insuranceListWithCards != null)
            {
                var activeInsurances = insuranceListWithCards.Where(i => !i.IsThirdPartyDeactivated());
                foreach (var activeInsurance in activeInsurances)
                {
                    this.SearchViewModel.InsuranceListWithCards.Add((InsuranceDataContract)activeInsurance.Clone());
                }
            }

            if (this.SearchViewModel.InsuranceListWithCards != null)
            {
                foreach (var insurance in this.SearchViewModel.InsuranceListWithCards)
                {
                    if (insurance.Cards != null)
                    {
                        var cards = insurance.Cards.ToList();
                        // Only the date part is compared, so a card that becomes available today
                        // stays in the list.
                        cards.RemoveAll(c => c.AvailabilityDate.HasValue
                                         && c.AvailabilityDate.Value.Date > DateTime.Today
                                         && (patientCard == null || patientCard.Card == null || patientCard.Card.UniqueId != c.UniqueId)
                                         );
                        insurance.Cards = cards.ToArray();
                    }
                }
            }

            // InsuranceListWithCards only forwards to the search view model, so its change must be
            // announced here.
            RaisePropertyChanged(() => this.InsuranceListWithCards);
        }

        /// <summary>
        /// Reading this creates the search view model and attaches its handlers if that has not
        /// happened yet.
        /// </summary>
        public ObservableConcurrentCollection<InsuranceDataContract> InsuranceListWithCards
        {
            get
            {
                return this.SearchViewModel.InsuranceListWithCards;
            }
        }

        private InsuranceDataContract _currentInsurance;
        /// <summary>
        /// IsCurrentInsuranceActive is derived from this value, so both notifications are raised on
        /// every set.
        /// </summary>
        public InsuranceDataContract CurrentInsurance
        {
            get
            {
                return this._currentInsurance;
            }
            set
            {
                this._currentInsurance = value;
                RaisePropertyChanged(() => this.CurrentInsurance);
                RaisePropertyChanged(() => this.IsCurrentInsuranceActive);
            }
        }

        /// <summary>
        /// With no insurance the result is false, and with no deactivation date it is true.
        /// Otherwise the insurer is active only while its deactivation day is after today: a
        /// deactivation dated tomorrow gives true, and one dated today gives false.
        /// </summary>
        public bool IsCurrentInsuranceActive
        {
            get
            {
                if (CurrentInsurance != null)
                {
                    if (CurrentInsurance.ThirdPartyDeactivationDate.HasValue)
                    {
                        return CurrentInsurance.ThirdPartyDeactivationDate.Value.Date > DateTime.Today;
                    }
                    return true;
                }
                return false;
            }
        }

        public bool IsCurrentInsuranceCardCustomizedPaperClaim
        {
            get { return this.CurrentInsuranceCard != null && this.CurrentInsuranceCard.IsCustomizedPaperClaim; }
        }

        private bool _claimNextInsurer;
        public bool ClaimNextInsurer
        {
            get
            {
                return this._claimNextInsurer;
            }
            // Stores the flag and then mirrors it into the paper-claim fields before revalidating,
            // so the saved dictionary carries the new value.
            set
            {
                this._claimNextInsurer = value;

                this.RaisePropertyChanged(() => this.ClaimNextInsurer);
                this.SetCustomPaperClaimDataInFieldCollection();
                this.CanClose = this.CanCloseExecute();
            }
        }

        private ObservableConcurrentCollection<EnumViewModel<CardPlanType>> _currentCardPlanTypeList;
        public ObservableConcurrentCollection<EnumViewModel<CardPlanType>> CurrentCardPlanTypeList
        {
            get { return this._currentCardPlanTypeList; }
            set
            {
                this._currentCardPlanTypeList = value;
                this.RaisePropertyChanged(() => this.CurrentCardPlanTypeList);
            }
        }

        private CardPlanType _selectedCurrentCardPlanType;
        public CardPlanType SelectedCurrentCardPlanType
        {
            get
            {
                return this._selectedCurrentCardPlanType;
            }
            set
            {
                // Returns early on the same value, so choosing the already selected plan type does
                // not clear the amount already entered.
                if (this._selectedCurrentCardPlanType == value)
                {
                    return;
                }

                this._selectedCurrentCardPlanType = value;
                // The new type is stored before this line, and the PlanTypeValue setter both
                // resyncs the fields and revalidates. A type change therefore drops the old amount
                // and writes the new type before the sync runs again below.
                this.PlanTypeValue = null;

                this.RaisePropertyChanged(() => this.SelectedCurrentCardPlanType);
                this.RaisePropertyChanged(() => this.PlanTypeValueSign);
                this.RaisePropertyChanged(() => this.IsPlanTypeValueCashVisible);
                this.RaisePropertyChanged(() => this.IsPlanTypeValuePercentVisible);

                this.SetCustomPaperClaimDataInFieldCollection();
                this.CanClose = this.CanCloseExecute();
            }
        }

        private decimal? _planTypeValue;
        public decimal? PlanTypeValue
        {
            get
            {
                return this._planTypeValue;
            }
            set
            {
                this._planTypeValue = value;
                this.RaisePropertyChanged(() => this.PlanTypeValue);

                this.SetCustomPaperClaimDataInFieldCollection();
                this.CanClose = this.CanCloseExecute();
            }
        }

        /// <summary>
        /// Sign text and visibility flags come from extension methods on the selected plan type;
        /// they are re-announced whenever that type changes.
        /// </summary>
        public string PlanTypeValueSign
        {
            get { return this.SelectedCurrentCardPlanType.GetValueSign(); }
        }

        public bool IsPlanTypeValueCashVisible
        {
            get { return this.SelectedCurrentCardPlanType.IsPaperClaimCashType(); }
        }

        public bool IsPlanTypeValuePercentVisible
        {
            get { return this.SelectedCurrentCardPlanType.IsPaperClaimPercentType(); }
        }

        /// <summary>
        /// Copies the paper-claim inputs into FieldCollection for customized paper-claim cards only
        /// and does nothing for other cards. Entries are edited in place, so no FieldCollection
        /// change is raised, and callers run CanCloseExecute afterwards.
        /// </summary>
        protected void SetCustomPaperClaimDataInFieldCollection()
        {
            if (this.CurrentInsuranceCard == null || !this.CurrentInsuranceCard.IsCustomizedPaperClaim)
            {
                return;
            }

            // Creating the dictionary goes through the setter, which itself runs a validation
            // pass.
            if (this.FieldCollection == null)
            {
                this.FieldCollection = new Dictionary<string, string>();
            }

            // The plan type is stored as its underlying integer; an enum member with value 2, for
            // example, is saved as "2".
            this.FieldCollection[CardFieldNameEnum.PlanType.ToString()] = ((int)this._selectedCurrentCardPlanType)
                .ToString();

            // A cleared amount removes any earlier PlanValue entry, so no stale amount is saved.
            if (this._planTypeValue.HasValue)
            {
                // Invariant formatting keeps a '.' decimal point, so 12.5 is stored as "12.5" even
                // under a culture that writes "12,5".
                this.FieldCollection[CardFieldNameEnum.PlanTypeValue.ToString()] = this._planTypeValue.Value
                    .ToString(System.Globalization.CultureInfo.InvariantCulture);
            }
            else
            {
                this.FieldCollection.Remove(CardFieldNameEnum.PlanTypeValue.ToString());
            }

            // Stored through bool.ToString, which gives "True" or "False".
            this.FieldCollection[CardFieldNameEnum.ClaimNextInsurer.ToString()] = this._claimNextInsurer.ToString();

            // A blank price code leaves any earlier PriceCode entry untouched rather than removing
            // it.
            if (!string.IsNullOrWhiteSpace(this.PatientPricingPolicy.PriceCode))
            {
                this.FieldCollection[CardFieldNameEnum.PriceCode.ToString()] = this.PatientPricingPolicy.PriceCode;
            }
        }

        private CardDataContract _currentInsuranceCard = null;
        public CardDataContract CurrentInsuranceCard
        {
            get
            {
                return this._currentInsuranceCard;
            }
            // Runs only when a different card reference is assigned. The canvas is rebuilt and the
            // fields reset before the notifications, so views that read the dependent flags see
            // the new card's state.
            set
            {
                if (this._currentInsuranceCard != value)
                {
                    this._currentInsuranceCard = value;
                    this.SetCanvasFromInsuranceCard();
                    RaisePropertyChanged(() => this.CurrentInsuranceCard);
                    RaisePropertyChanged(() => this.IsLanguageVisible);
                    RaisePropertyChanged(() => this.IsSpouseBirthDateVisible);
                    RaisePropertyChanged(() => this.IsCurrentInsuranceCardCustomizedPaperClaim);
                }
            }
        }

        /// <summary>
        /// Builds a new collection on every read; the getter never returns null. Beneficiaries are
        /// sorted by their position in OrderedBeneficiary.OrderedList, and null entries use key 0.
        /// A value missing from that list gets IndexOf -1, so it sorts first.
        /// </summary>
        public ObservableConcurrentCollection<Beneficiary?> BeneficiaryList
        {
            get
            {
                if (CurrentInsuranceCard == null)
                {
                    return new ObservableConcurrentCollection<Beneficiary?>();
                }
                if (CurrentInsuranceCard.Beneficiaries == null)
                {
                    return new ObservableConcurrentCollection<Beneficiary?>();
                }

                return new ObservableConcurrentCollection<Beneficiary?>(CurrentInsuranceCard.Beneficiaries.Select(i => (Beneficiary?)i.Beneficiary).OrderBy(m => (m == null) ? 0 : OrderedBeneficiary.OrderedList.IndexOf(m.Value)));
            }
        }

        private Beneficiary? _currentBeneficiary = null;
        public Beneficiary? CurrentBeneficiary
        {
            get
            {
                return this._currentBeneficiary;
            }
            // BeneficiaryList always returns a collection, so the value is always stored. The
            // spouse birth-date visibility depends on it, and validation reruns on every set.
            set
            {
                if (this.BeneficiaryList != null)
                {
                    _currentBeneficiary = value;
                }
                RaisePropertyChanged(() => this.CurrentBeneficiary);
                RaisePropertyChanged(() => this.IsSpouseBirthDateVisible);
                this.CanClose = this.CanCloseExecute();
            }
        }

        private bool _isCurrentBeneficiaryFocus = false;
        public bool IsCurrentBeneficiaryFocus
        {
            get
            {
                return this._isCurrentBeneficiaryFocus;
            }
            set
            {
                this._isCurrentBeneficiaryFocus = value;
                RaisePropertyChanged(() => this.IsCurrentBeneficiaryFocus);
            }
        }

        private Dictionary<string, string> _fieldCollection = null;
        /// <summary>
        /// Only assigning a new dictionary raises a change and revalidates. The card-field handlers
        /// and the paper-claim sync edit the same dictionary in place, and they call
        /// CanCloseExecute themselves where they need it.
        /// </summary>
        public Dictionary<string, string> FieldCollection
        {
            get
            {
                return this._fieldCollection;
            }
            set
            {
                this._fieldCollection = value;
                RaisePropertyChanged(() => this.FieldCollection);
                this.CanClose = this.CanCloseExecute();
            }
        }

        private string _firstName;
        public string FirstName
        {
            get
            {
                return this._firstName;
            }
            // The comparison runs before CanCloseExecute, because && evaluates left to right and
            // stops at the first false. A value equal to Binding.ClaimingFirstName gives false
            // without validating, and with no Binding the result is false as well.
            set
            {
                this._firstName = value;
                this.RaisePropertyChanged(() => this.FirstName);
                this.CanClose = this.Binding != null
                    && this.Binding.ClaimingFirstName != value
                    && this.CanCloseExecute();
            }
        }

        private string _lastName;
        public string LastName
        {
            get
            {
                return this._lastName;
            }
            // The same rule as FirstName, compared against Binding.ClaimingName. For example, when
            // Binding already holds the name being assigned, CanClose becomes false.
            set
            {
                this._lastName = value;
                this.RaisePropertyChanged(() => this.LastName);
                this.CanClose = this.Binding != null
                    && this.Binding.ClaimingName != value
                    && this.CanCloseExecute();
            }
        }

        private string _insuranceComment;
        public string InsuranceComment
        {
            get { return this._insuranceComment; }
            // The same rule as FirstName, compared against Binding.Comment.
            set
            {
                this._insuranceComment = value;
                this.RaisePropertyChanged(() => this.InsuranceComment);
                this.CanClose = this.Binding != null
                    && this.Binding.Comment != value
                    && this.CanCloseExecute();
            }
        }

        private EnumLanguage _language;
        public EnumLanguage Language
        {
            get
            {
                return _language;
            }
            // Image picks a background by language, so it is re-announced with every language
            // change.
            set
            {
                _language = value;
                RaisePropertyChanged(() => this.Language);
                RaisePropertyChanged(() => this.Image);
            }
        }
        /// <summary>
        /// Offers a language choice only when the card has both backgrounds and their contents
        /// differ; two identical images hide the choice.
        /// </summary>
        public bool IsLanguageVisible
        {
            get
            {
                return _currentInsuranceCard != null &&
                    _currentInsuranceCard.Background_FR != null &&
                    _currentInsuranceCard.Background_EN != null &&
                    !_currentInsuranceCard.Background_FR.SequenceEqual(_currentInsuranceCard.Background_EN);
            }
        }
        private object _card;
        public object Card
        {
            get { return _card; }
            // Holds the parsed canvas, or null when the card has none. PrePopulateCardInformation
            // runs before the notifications, so a derived class can fill fields before the view
            // rebinds to the new canvas.
            set
            {
                _card = value;
                PrePopulateCardInformation();
                RaisePropertyChanged(() => this.Card);
                RaisePropertyChanged(() => this.Image);
            }
        }
        /// <summary>
        /// Decodes the stored background bytes through the System.Drawing.Bitmap type converter
        /// into a new BitmapImage on each read. French uses the French background, and every other
        /// language uses the English one; a missing card or background gives null.
        /// </summary>
        public BitmapImage Image
        {
            get
            {
                TypeConverter converter = System.ComponentModel.TypeDescriptor.GetConverter(typeof(System.Drawing.Bitmap));
                if (Language == EnumLanguage.French)
                {
                    if (_currentInsuranceCard == null || _currentInsuranceCard.Background_FR == null)
                    {
                        return null;
                    }

                    return BitmapImageConverter.Convert((System.Drawing.Bitmap)converter.ConvertFrom(_currentInsuranceCard.Background_FR));
                }
                if (_currentInsuranceCard == null || _currentInsuranceCard.Background_EN == null)
                {
                    return null;
                }
                return BitmapImageConverter.Convert((System.Drawing.Bitmap)converter.ConvertFrom(_currentInsuranceCard.Background_EN));

            }
        }
        private DateTime? _expirationDate;
        public DateTime? ExpirationDate
        {
            get
            {
                // A stored DateTime.MaxValue is shown as no expiration date (null); the setter
                // stores whatever it is given.
                return _expirationDate == DateTime.MaxValue ? null : _expirationDate;
            }
            set
            {
                _expirationDate = value;
                RaisePropertyChanged(() => this.ExpirationDate);
            }
        }
        private DateTime? _spouseBirthDate;
        public DateTime? SpouseBirthDate
        {
            get
            {
                return _spouseBirthDate;
            }
            set
            {
                _spouseBirthDate = value;
                RaisePropertyChanged(() => this.SpouseBirthDate);
            }
        }

        public bool IsSpouseBirthDateVisible
        {
            get
            {
                // Only for cards whose third party is one of the two third-party ids checked here,
                // and only while the beneficiary is Spouse. CanCloseExecute copies the spouse
                // birth date only under the same condition.
                if (_currentInsuranceCard != null && _currentInsuranceCard.ThirdParty != null)
                {
                    if (_currentInsuranceCard.ThirdParty.UniqueId == ConstantUniqueIds.AssureThirdPartyUniqueId ||
                        _currentInsuranceCard.ThirdParty.UniqueId == ConstantUniqueIds.RssfpThirdPartyUniqueId)
                    {
                        return CurrentBeneficiary == Beneficiary.Spouse;
                    }
                }
                return false;
            }
        }
        /// <summary>
        /// Each text property below returns a string from the localized resource class, read at the
        /// moment the view binds it.
        /// </summary>
        public string EligibilityNoText
        {
            get
            {
                return CoverageEditorBaseViewModelResource.EligibilityNo_Text;
            }
        }

        public string ClientIdText
        {
            get
            {
                return CoverageEditorBaseViewModelResource.ClientId_Text;
            }
        }

        public string PlanCodeText
        {
            get
            {
                return CoverageEditorBaseViewModelResource.PlanCode_Text;
            }
        }

        public string VersionNoText
        {
            get
            {
                return CoverageEditorBaseViewModelResource.VersionNo_Text;
            }
        }

        public string PaperClaimInformationMessage
        {
            get
            {
                return CoverageEditorBaseViewModelResource.PaperClaimInformationMessage;
            }
        }

        public string MedicAssAdjudicatorDeactivationMessage
        {
            get
            {
                DateTime medicAssCardDeactivationDate;
                // The configured date is parsed with DateTime.TryParse under the current culture.
                // A valid value fills the dated message with its long date form, and a missing or
                // unreadable value gives the undated message.
                if (DateTime.TryParse(ViewModelFactory.ApplicationContext.GetConfiguration<string>(ConfigurationProperty.MedicAssAdjudicatorCardDeactivationDate), out medicAssCardDeactivationDate))
                {
                    return string.Format(CoverageEditorBaseViewModelResource.MedicAssAdjudicatorDeactivationMessage, medicAssCardDeactivationDate.ToLongDateString());
                }
                else
                {
                    return CoverageEditorBaseViewModelResource.MedicAssAdjudicatorUnspecifiedDeactivationMessage;
                }
            }
        }

        public string AgaDeactivationMessage
        {
            get
            {
                return CoverageEditorBaseViewModelResource.AgaDeactivationMessage;
            }
        }

        public string FsmaEsiDeactivationMessage
        {
            get
            {
                return CoverageEditorBaseViewModelResource.FsmaEsiDeactivationMessage;
            }
        }

        public string ThirdPartyText
        {
            get
            {
                return CoverageEditorBaseViewModelResource.ThirdParty_Text;
            }
        }

        public string SunLifeDeactivationMessage
        {
            get
            {
                return CoverageEditorBaseViewModelResource.SunLifeDeactivationMessage;
            }
        }

        public bool IsMedicAssAdjudicatorActivated
        {
            get
            {
                DateTime medicAssCardDeactivationDate;
                // True when no deactivation date is configured or it cannot be parsed, or while
                // today is still before it; on the date itself the result is false.
                return !DateTime.TryParse(ViewModelFactory.ApplicationContext.GetConfiguration<string>(ConfigurationProperty.MedicAssAdjudicatorCardDeactivationDate), out medicAssCardDeactivationDate)
                    || DateTime.Today < medicAssCardDeactivationDate;
            }
        }

        public string SaskatchewanBlueCrossMigrationMessage
        {
            get
            {
                return CoverageEditorBaseViewModelResource.SaskatchewanBlueCrossMigrationMessage;
            }
        }

        public string DesjardinsMigrationMessage
        {
            get
            {
                DateTime desjardinsMigrationDate;
                if (DateTime.TryParse(ViewModelFactory.ApplicationContext.GetConfiguration<string>(ConfigurationProperty.DesjardinsCardMigrationDate), out desjardinsMigrationDate))
                {
                    return string.Format(CoverageEditorBaseViewModelResource.DesjardinsMigrationMessage, desjardinsMigrationDate.ToLongDateString());
                }
                else
                {
                    return CoverageEditorBaseViewModelResource.DesjardinsUnspecifiedMigrationMessage;
                }
            }
        }

        /// <summary>
        /// Returns Visibility names as strings for the view to convert. The message is Hidden
        /// before the configured date and Visible from that day on, so a date of tomorrow gives
        /// "Hidden" and today gives "Visible"; no parsable date gives "Hidden".
        /// </summary>
        public string DesjardinsMigrationMessageVisibility
        {
            get
            {
                DateTime desjardinsMigrationDate;
                if (DateTime.TryParse(ViewModelFactory.ApplicationContext.GetConfiguration<string>(ConfigurationProperty.DesjardinsCardMigrationDate), out desjardinsMigrationDate))
                {
                    if (desjardinsMigrationDate > System.DateTime.Today)
                    {
                        return "Hidden";
                    }
                    return "Visible";
                }
                return "Hidden";
            }
        }

        public string BlueCrossRefugeeMessage
        {
            get
            {
                return CoverageEditorBaseViewModelResource.BlueCrossRefugeeMessage;
            }
        }

        /// <summary>
        /// Hook run from the Card setter after each new canvas is stored; it does nothing here.
        /// </summary>
        protected virtual void PrePopulateCardInformation()
        {
        }

        /// <summary>
        /// True only after the duplicate check rejects otherwise complete input; incomplete input
        /// resets it to false.
        /// </summary>
        private bool _cannotSaveBecauseDataError;
        public bool CannotSaveBecauseDataError
        {
            get { return _cannotSaveBecauseDataError; }
            set
            {
                _cannotSaveBecauseDataError = value;
                RaisePropertyChanged(() => this.CannotSaveBecauseDataError);
            }
        }

        /// <summary>
        /// Set while OnCardFieldLoaded writes text into a box, so the TextChanged event this raises
        /// is not stored back as a user edit.
        /// </summary>
        private bool _onCardFieldLoad = false;
        /// <summary>
        /// Returns whether the edit can be saved and, as a side effect, writes the edited state
        /// into Binding. Binding is only written once all required parts are present, so an
        /// incomplete edit never overwrites it.
        /// </summary>
        protected bool CanCloseExecute()
        {
            // Because || stops at the first true, MandatoryFieldsAreEmpty is only reached once
            // insurance, card, dictionary and beneficiary are all set, and it relies on that.
            if (this.CurrentInsurance == null ||
                this.CurrentInsuranceCard == null ||
                this.FieldCollection == null ||
                !this.CurrentBeneficiary.HasValue ||
                this.MandatoryFieldsAreEmpty() ||
                this.Binding == null ||
                !this.PatientPricingPolicy.IsValid)
            {
                this.CannotSaveBecauseDataError = false;
                return false;
            }

            this.Binding.ExpirationDate = this.ExpirationDate;
            this.Binding.Beneficiary = this.CurrentBeneficiary.Value;
            // The card is referenced by a new contract that carries only its unique id.
            this.Binding.Card = new DataContractBase()
            {
                UniqueId = this.CurrentInsuranceCard.UniqueId
            };

            if (this.CurrentInsuranceCard != null && this.CurrentInsuranceCard.IsCustomizedPaperClaim)
            {
                // Paper-claim cards drop blank values before saving. Other cards copy every entry,
                // so a field exempted from the mandatory check is saved with its empty value.
                this.Binding.FieldValues = this.FieldCollection.Where(i => !string.IsNullOrWhiteSpace(i.Value)).ToDictionary(field => field.Key, field => field.Value);
            }
            else
            {
                this.Binding.FieldValues = this.FieldCollection.ToDictionary(field => field.Key, field => field.Value);
            }
            this.Binding.ClaimingName = this.LastName;
            this.Binding.ClaimingFirstName = this.FirstName;
            this.Binding.Comment = this.InsuranceComment;

            // When the spouse date is not shown, Binding keeps whatever spouse birth date it
            // already had.
            if (this.IsSpouseBirthDateVisible)
            {
                this.Binding.SpouseBirthDate = this.SpouseBirthDate;
            }

            // The duplicate check runs after Binding is filled, so an override inspects the
            // candidate coverage and not the earlier state.
            if (CheckIfCovergageAlreadyExist(this.Binding))
            {
                this.CannotSaveBecauseDataError = true;
                return false;
            }
            else
            {
                this.CannotSaveBecauseDataError = false;
            }

            return true;
        }

        /// <summary>
        /// Decides emptiness by card kind. For customized paper-claim cards, only a missing plan
        /// type counts. For the third party checked second, every empty value counts except the
        /// enlistment date and association number. For the default card checked third, every empty
        /// value counts except the health-care card expiration date. For all others, any empty
        /// value counts. IsNullOrEmpty treats whitespace as filled, and an empty dictionary counts
        /// as not empty.
        /// </summary>
        public bool MandatoryFieldsAreEmpty()
        {
            if (this.CurrentInsuranceCard != null && this.CurrentInsuranceCard.IsCustomizedPaperClaim)
            {
                return this.SelectedCurrentCardPlanType == CardPlanType.None;
            }
            else if (this.CurrentInsurance.ThirdPartyUniqueId == ConstantUniqueIds.OdbThirdPartyUniqueId)
            {
                return this.FieldCollection.Any(f => string.IsNullOrEmpty(f.Value) && f.Key != CardFieldNameEnum.EnlistmentDate.ToString() && f.Key != CardFieldNameEnum.AssociationNumber.ToString());

            }
            else if (this.CurrentInsuranceCard.UniqueId == ConstantUniqueIds.SyrafenHealthDefaultInsuranceCard)
            {
                return this.FieldCollection.Any(f => string.IsNullOrEmpty(f.Value) && f.Key != CardFieldNameEnum.AlbertaHealthCareCardExpirationDate.ToString());
            }
            else
            {
                return this.FieldCollection.Any(f => string.IsNullOrEmpty(f.Value));
            }
        }

        /// <summary>
        /// Hook that reports an existing coverage equal to the candidate; this version never
        /// reports one.
        /// </summary>
        protected virtual bool CheckIfCovergageAlreadyExist(PatientCardDataContract newPatientCardDataContract)
        {
            return false;
        }

        /// <summary>
        /// Unless _loading is set, a card change starts from a blank dictionary, no beneficiary and
        /// no dates, and each of those setters revalidates. The canvas is then rebuilt, and the
        /// beneficiary list is re-announced because it is derived from the card.
        /// </summary>
        private void SetCanvasFromInsuranceCard()
        {
            if (!this._loading)
            {
                this.FieldCollection = new Dictionary<string, string>();
                this.CurrentBeneficiary = null;
                this.ExpirationDate = null;
                this.SpouseBirthDate = null;
            }

            this.Card = GetCanvasFromInsuranceCard(this.CurrentInsuranceCard);
            RaisePropertyChanged(() => this.BeneficiaryList);
        }

        /// <summary>
        /// Parses the card's XAML layout into a Canvas bound to this view model. A customized
        /// paper-claim card always uses the configured paper-claim canvas in place of its own.
        /// XamlReader.Parse throws on malformed markup, and a root that is not a Canvas gives null.
        /// </summary>
        private Canvas GetCanvasFromInsuranceCard(CardDataContract insuranceCard, bool removeEventHandler = false)
        {
            Canvas canvas = null;

            string canvasAsString = null;
            if (insuranceCard != null && !string.IsNullOrEmpty(insuranceCard.Canvas))
            {
                canvasAsString = insuranceCard.Canvas;
            }

            if (insuranceCard != null && insuranceCard.IsCustomizedPaperClaim)
            {
                canvasAsString = ViewModelFactory.ApplicationContext.GetConfiguration<string>(ConfigurationProperty.CanvasPaperClaimCard);
            }

            if (!string.IsNullOrEmpty(canvasAsString))
            {
                canvas = XamlReader.Parse(canvasAsString) as Canvas;
            }

            if (canvas != null)
            {
                // Setting the DataContext lets bindings written in the card markup resolve against
                // this view model's properties.
                canvas.DataContext = this;
                this.UpdateEventHandlerOfCardsFields(canvas.Children, removeEventHandler);
            }

            return canvas;
        }

        /// <summary>
        /// Walks the canvas tree. TextBoxes whose Name matches a CardFieldNameEnum member get their
        /// load and text-change handlers attached or detached; Panels are searched recursively, and
        /// all other elements are skipped.
        /// </summary>
        private void UpdateEventHandlerOfCardsFields(UIElementCollection uiElts, bool bRemoveEventHandler = false)
        {
            if (uiElts != null && uiElts.Count > 0)
            {
                foreach (object item in uiElts)
                {
                    TextBox textBox = item as TextBox;
                    if (textBox != null)
                    {
                        if (this.IsKnownName(textBox.Name))
                        {
                            if (bRemoveEventHandler)
                            {
                                textBox.Loaded -= OnCardFieldLoaded;
                                textBox.TextChanged -= OnCardFieldTextChanged;
                            }
                            else
                            {
                                textBox.Loaded += OnCardFieldLoaded;
                                textBox.TextChanged += OnCardFieldTextChanged;
                            }
                        }
                    }
                    else
                    {
                        Panel container = item as Panel;
                        if (container != null)
                        {
                            this.UpdateEventHandlerOfCardsFields(container.Children);
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Returns true when the name matches a CardFieldNameEnum member, ignoring case, so
        /// "planTypeValue" matches PlanTypeValue; a null or empty name gives false.
        /// </summary>
        private bool IsKnownName(string name)
        {
            if (this._cardFieldNameValues == null)
            {
                this._cardFieldNameValues = System.Enum.GetValues(typeof(CardFieldNameEnum))
                    .OfType<CardFieldNameEnum>();
            }

            return !string.IsNullOrEmpty(name) && this._cardFieldNameValues
                .Any(f => f.ToString().Equals(name, StringComparison.InvariantCultureIgnoreCase));
        }

        /// <summary>
        /// Syncs one field box when it loads. A value already in FieldCollection is pushed into the
        /// box, which restores values kept during loading; otherwise the box's markup text is
        /// trimmed and added as the starting value. The dictionary key is the box's Name exactly as
        /// written, even though it matched the enum ignoring case.
        /// </summary>
        public void OnCardFieldLoaded(object sender, RoutedEventArgs e)
        {
            TextBox textBox = sender as TextBox;
            if (textBox == null)
            {
                return;
            }
            // Set around the write to textBox.Text, whose TextChanged event would otherwise run a
            // second store and a validation pass.
            this._onCardFieldLoad = true;
            if (this.FieldCollection == null)
            {
                this.FieldCollection = new Dictionary<string, string>();
            }
            if (this.FieldCollection.ContainsKey(textBox.Name))
            {
                textBox.Text = this.FieldCollection[textBox.Name];
            }
            else
            {
                this.FieldCollection.Add(textBox.Name, textBox.Text.Trim());
            }

            this._onCardFieldLoad = false;
        }

        /// <summary>
        /// Hook for derived classes; this version always returns false.
        /// </summary>
        protected virtual bool IsRamqCard()
        {
            return false;
        }

        /// <summary>
        /// Stores the box's raw text under its Name, without the trimming done at load, and then
        /// revalidates; events raised during a load are ignored.
        /// </summary>
        protected void OnCardFieldTextChanged(object sender, RoutedEventArgs e)
        {
            if (this._onCardFieldLoad)
            {
                return;
            }
            TextBox textBox = sender as TextBox;
            if (textBox == null)
            {
                return;
            }
            if (this.FieldCollection == null)
            {
                this.FieldCollection = new Dictionary<string, string>();
            }
            string value = textBox.Text;
            if (this.FieldCollection.ContainsKey(textBox.Name) == false)
            {
                this.FieldCollection.Add(textBox.Name, value);
            }
            else
            {
                this.FieldCollection[textBox.Name] = value;
            }
            this.CanClose = this.CanCloseExecute();
        }

        /// <summary>
        /// ToUniversalTime treats Local and Unspecified kinds as local time. A local midnight
        /// therefore formats as the same day in a zone behind UTC and as the previous day in a zone
        /// ahead of UTC.
        /// </summary>
        private static string FormatCardFieldExpirationDate(DateTime expirationDate)
        {
            return expirationDate.ToUniversalTime().ToString(CardFieldDateStorageFormat);
        }
    }
}
