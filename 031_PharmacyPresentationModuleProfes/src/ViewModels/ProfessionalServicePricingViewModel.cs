using Pharmacy.DataContract.ProfessionalService;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Module.ProfessionalService.Interface;
using Pharmacy.Presentation.Module.ProfessionalService.PrismEvents;
using Pharmacy.Presentation.PrismEvents;
using ProfessionalServiceSelectedEvent = Pharmacy.Presentation.PrismEvent.ProfessionalServiceSelectedEvent;

namespace Pharmacy.Presentation.Module.ProfessionalService.ViewModels
{
    /// <summary>
    /// The pricing of the shown professional service (price code, description, total cost) and
    /// whether its detail pricing is to be worked out again when it is modified, which the
    /// composite asks before saving a modification.
    /// </summary>
    public class ProfessionalServicePricingViewModel : ContainerViewModel, IProfessionalServicePricingViewModel
    {
        private ProfessionalServiceDataContract _professionalService;
        private bool _isResetDetailPricingPricingPolicy;

        public ProfessionalServicePricingViewModel()
            : base(typeof(ProfessionalServicePricingViewModel).Name)
        {
            EventManager.Subscribe<ProfessionalServiceSelectedEvent>(e => ProfessionalService = e.ProfessionalService);
            EventManager.Subscribe<EditProfessionalServiceEvent>(e => ProfessionalService = e.ProfessionalService);
            EventManager.Subscribe<ClearProfessionalServiceCompositeViewEvent>(e => ProfessionalService = null);
            EventManager.Subscribe<GetIsResetDetailPricingPricingPolicyEvent>(e => e.IsResetDetailPricingPricingPolicy = IsResetDetailPricingPricingPolicy);
            EventManager.Subscribe<ResetIsResetDetailPricingPricingPolicyEvent>(e => IsResetDetailPricingPricingPolicy = false);
        }

        public ProfessionalServiceDataContract ProfessionalService
        {
            get { return _professionalService; }
            private set
            {
                _professionalService = value;
                IsResetDetailPricingPricingPolicy = false;
                RaisePropertyChanged(() => ProfessionalService);
                RaisePropertyChanged(() => PriceCode);
                RaisePropertyChanged(() => PriceCodeDescription);
                RaisePropertyChanged(() => TotalCost);
            }
        }

        public string PriceCode => _professionalService?.PriceCode;

        public string PriceCodeDescription => _professionalService?.PriceCodeDescription;

        public decimal? TotalCost => _professionalService?.TotalCost;

        public bool IsResetDetailPricingPricingPolicy
        {
            get { return _isResetDetailPricingPricingPolicy; }
            set
            {
                _isResetDetailPricingPricingPolicy = value;
                RaisePropertyChanged(() => IsResetDetailPricingPricingPolicy);
            }
        }
    }
}
