/*
 * Edits a patient's global discount, which is either a fixed amount or a percentage. Each value's
 * enabled flag is false while the other value is set, and each setter raises a change notification
 * for the flag that depends on it. SetPatientDiscountData clears both values and then loads the
 * one that matches the patient's DiscountType. AssignDataContext writes the entered value and its
 * type back onto a data contract. Both navigation overrides throw, so the view model is filled by
 * direct calls rather than by navigation.
 */
using Infrastructure.Common.Exception;
using Infrastructure.DataContract.Enum;
using Infrastructure.WPF;
using Pharmacy.DataContract.Patient;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Module.Patient.Interface;
using Pharmacy.Presentation.ViewModelService.Converter;
using Pharmacy.Presentation.ViewModelService.Navigation;
using Pharmacy.Presentation.ViewportManager;
using System.ComponentModel;

namespace Pharmacy.Presentation.Module.Patient.ViewModels.FormViewModels
{
    [TypeConverter(typeof(ViewModelConverter<PatientDiscountViewModel, IPatientDiscountViewModel>))]
    public class PatientDiscountViewModel : ContainerViewModel, IPatientDiscountViewModel
    {
        public PatientDiscountViewModel() : base(typeof(PatientDiscountViewModel).Name)
        {

        }

        #region Binding propery


        /// <summary>
        /// Backing field for the amount. Null means no amount discount, which is also what enables
        /// the percentage input.
        /// </summary>
        private decimal? _discountAmount;

        /// <summary>
        /// Montant de la remise global
        /// </summary>
        public virtual decimal? DiscountAmount
        {
            get => _discountAmount;
            // IsDiscountPercentageEnabled is derived from DiscountAmount, so it is raised here as
            // well. Without it, the percentage input would keep a stale enabled state after an
            // amount is typed or cleared.
            [NotifyWhenDirty]
            set
            {
                _discountAmount = value;
                RaisePropertyChanged(() => DiscountAmount);
                RaisePropertyChanged(() => IsDiscountPercentageEnabled);
            }
        }
        /// <summary>
        /// Peut modifier le montant de la remise
        /// </summary>
        public bool IsDiscountAmountEnabled => !DiscountPercentage.HasValue;

        /// <summary>
        /// Backing field for the percentage. Null means no percentage discount and enables the
        /// amount input.
        /// </summary>
        private decimal? _discountPercentage;

        /// <summary>
        /// Pourcentage de la remise globale
        /// </summary>
        public virtual decimal? DiscountPercentage
        {
            get => _discountPercentage;
            // Raises IsDiscountAmountEnabled too, because that flag reads DiscountPercentage.
            [NotifyWhenDirty]
            set
            {
                _discountPercentage = value;
                RaisePropertyChanged(() => DiscountPercentage);
                RaisePropertyChanged(() => IsDiscountAmountEnabled);
            }
        }
        /// <summary>
        /// Peut modifier le pourcentage de la remise
        /// </summary>
        public bool IsDiscountPercentageEnabled => !DiscountAmount.HasValue;

        #endregion


        #region Method

        public void SetPatientDiscountData(PatientDataContract patient)
        {
            // Active and Loading bracket the load and are restored at the end, after the values
            // are set.
            Active = false;
            Loading = true;

            ClearDirtyFlags();

            // Both values are cleared before either is assigned, so nothing from a previous
            // patient remains. With a null patient, or a DiscountType that is neither Amount nor
            // Percentage, both stay null and both inputs are enabled.
            DiscountAmount = null;
            DiscountPercentage = null;

            if (patient != null)
            {
                // Example: a patient with DiscountType.Percentage and Discount 10 gives
                // DiscountPercentage = 10 and DiscountAmount = null, so only the percentage input
                // stays enabled.
                switch (patient.DiscountType)
                {
                    case DiscountType.Amount:
                        DiscountAmount = patient.Discount;
                        break;
                    case DiscountType.Percentage:
                        DiscountPercentage = patient.Discount;
                        break;
                }
            }

            Active = true;
            Loading = false;
        }

        #endregion

        #region Implements of INavigationAware

        /// <summary>
        /// Both navigation entry points throw, so this view model is never reached through
        /// navigation requests.
        /// </summary>
        protected override bool IsNavigationTarget(NavigationRequestType requestType, ViewParameterCollection parameterCollection) => throw new RequestNavigateDeprecatedException(GetType(), requestType.ToString());

        protected override NavigationResult OnNavigatedTo(NavigationRequestType requestType, ViewParameterCollection parameterCollection) => throw new RequestNavigateDeprecatedException(GetType(), requestType.ToString());

        #endregion


        /// <summary>
        /// dataContract must not be null, because both of its properties are assigned. The ref
        /// parameter is never reassigned.
        /// </summary>
        public void AssignDataContext(ref PatientDataContract dataContract)
        {
            // The amount wins if both values are somehow set. Amount 5 with no percentage gives
            // Amount/5, percentage 12 alone gives Percentage/12, and neither gives a null type and
            // a null Discount.
            dataContract.DiscountType = DiscountAmount != null ? DiscountType.Amount : DiscountPercentage != null ? DiscountType.Percentage : (DiscountType?)null;
            dataContract.Discount = DiscountAmount ?? DiscountPercentage;
        }
    }
}
