/*
 * Presents one insurance coverage group of a patient: the card, the insurer, the beneficiary and
 * whether the group is active. A Navigate request stores the card, the insurance and the
 * beneficiary, while a Refresh request sets the pack-covered and to-claim flags. IsActive is
 * derived from the card status and those two flags, and AssignDataContext copies the current state
 * into a new data contract.
 */
namespace Pharmacy.Presentation.ViewModel
{
    using System.Globalization;
    using System.Linq;

    using Infrastructure.Common.Collection;
    using Infrastructure.DataContract.Enum;
    using Infrastructure.DataContract.Helper;
    using Microsoft.Practices.Prism.ViewModel;

    using Pharmacy.DataContract.Common;
    using Pharmacy.DataContract.Generator;
    using Pharmacy.DataContract.Patient;
    using Pharmacy.Presentation.Container;
    using Pharmacy.Presentation.Container.Interface;
    using Pharmacy.Presentation.ViewModelService.Navigation;
    using Pharmacy.Presentation.ViewModelService.Persistence;
    using Pharmacy.Presentation.ViewportManager;

    public class ThirdPartyGroupViewModel : ContainerViewModel, IThirdPartyGroupViewModel
    {
        public PatientCardDataContract PatientCard;
        public InsuranceDataContract Insurance;
        private Beneficiary _beneficiary;
        private bool _isPackCovered;
        private bool _isToClaim;

        public ThirdPartyGroupViewModel() : base(typeof(ThirdPartyGroupViewModel).Name)
        {
        }

        /// <summary>
        /// The setter announces IsActive rather than this property, because the view reads this
        /// flag through the active state.
        /// </summary>
        public bool IsPackCovered
        {
            get
            {
                return _isPackCovered;
            }
            set
            {
                _isPackCovered = value;
                RaisePropertyChanged(() => IsActive);
            }
        }

        public bool IsToClaim
        {
            get
            {
                return _isToClaim;
            }
            set
            {
                _isToClaim = value;
                RaisePropertyChanged(() => IsActive);
            }
        }

        /// <summary>
        /// Joins the insurer name, the generated card number and the localized beneficiary text
        /// with " - ".
        /// </summary>
        public string GroupInfo => $"{InsuranceName} - {CardNumberGenerator.Generate(PatientCard)} - {EnumHelper<Beneficiary>.GetLocalizedText(_beneficiary, null)}";
        public string InsuranceName => Insurance == null ? null : $"{Insurance.Name}";
        public string PatientCardNumber => CardNumberGenerator.Generate(PatientCard);
        public string PatientCardBenificiary => EnumHelper<Beneficiary>.GetLocalizedText(_beneficiary, null);

        public System.Guid? ThirdPartyUniqueId
        {
            // Takes the third-party id of the first card only, and gives null when there is no
            // insurance or no card.
            get { return Insurance != null && Insurance.Cards != null && Insurance.Cards.Any() ? (System.Guid?)Insurance.Cards[0].ThirdParty.UniqueId : null; }
        }

        public bool IsActive
        {
            get
            {
                // Active card: active if pack-covered or to-claim. Inactive card: active only if
                // to-claim. Any other status is never active. This reads PatientCard, so a
                // Navigate request must have set it first.
                return PatientCard.Status.Equals(TypeState.Active)
                       && (IsPackCovered || IsToClaim)  || PatientCard.Status.Equals(TypeState.Inactive) && IsToClaim;
            }
        }

        public override void OnLanguageChange(CultureInfo culture)
        {
            // Only GroupInfo is re-raised, so only the joined text picks up the new language.
            RaisePropertyChanged(() => GroupInfo);
        }

        protected override bool IsNavigationTarget(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
        {
            switch (requestType)
            {
                case NavigationRequestType.Navigate:
                    // A Navigate request is accepted only when it carries all three values that
                    // OnNavigatedTo reads.
                    return parameterCollection.Contains<PatientCardDataContract>() && parameterCollection.Contains<InsuranceDataContract>() && parameterCollection.Contains<Beneficiary>();
                case NavigationRequestType.Refresh:
                    return parameterCollection.Contains<ThirdPartyGroupViewModelDataContract>();
                case NavigationRequestType.Focus:
                    return false;
                default:
                    return false;
            }
        }

        protected override NavigationResult OnNavigatedTo(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
        {
            var result = false;

            switch (requestType)
            {
                case NavigationRequestType.Navigate:
                    PatientCard = parameterCollection.Item<PatientCardDataContract>();
                    Insurance = parameterCollection.Item<InsuranceDataContract>();
                    _beneficiary = parameterCollection.Item<Beneficiary>();
                    RaisePropertyChanged(() => IsActive);
                    RaisePropertyChanged(() => GroupInfo);
                    RaisePropertyChanged(() => ThirdPartyUniqueId);
                    result = true;
                    break;
                case NavigationRequestType.Refresh:
                    // Going through the setters raises IsActive, so the view updates without an
                    // explicit raise here.
                    IsPackCovered = parameterCollection.Item<ThirdPartyGroupViewModelDataContract>().IsPackCovered;
                    IsToClaim = parameterCollection.Item<ThirdPartyGroupViewModelDataContract>().IsToClaim;
                    result = true;
                    break;
                // Focus requests are never accepted as a target, and this path reports false.
                case NavigationRequestType.Focus:
                    break;
            }
            return new NavigationResult(result);
        }

        /// <summary>
        /// The caller's reference is replaced with a new snapshot; the contract passed in is not
        /// modified. IsActive is evaluated at the moment of the call.
        /// </summary>
        public void AssignDataContext(ref ThirdPartyGroupViewModelDataContract dataContract)
        {
            dataContract = new ThirdPartyGroupViewModelDataContract
            {
                Insurance = Insurance,
                IsActive = IsActive,
                IsPackCovered = IsPackCovered,
                IsToClaim = IsToClaim,
                PatientCard = PatientCard
            };
        }
    }
}
