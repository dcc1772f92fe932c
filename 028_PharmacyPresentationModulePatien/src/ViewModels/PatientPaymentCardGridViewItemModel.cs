/*
 * Wraps a patient payment card contract as one grid row, exposing its active state and display
 * strings. A card is loaded through SetCurrentModel or SetCurrentPatientPaymentCard, which assign
 * Binding while the row is inactive and loading. The display getters read Binding each time, so
 * RefreshDataModel raises change notices for all of them after a card change or a language change.
 * Toggling IsActive writes the card's Status and marks that property dirty, while SetDirtyRow
 * marks every displayed property dirty at once.
 */
#region Usings

using System.ComponentModel;
using System.Globalization;
using Pharmacy.DataContract.Patient;
using Pharmacy.Presentation.Container.Interface.Patient;
using Pharmacy.Presentation.ViewModel;
using System;
using System.ComponentModel.Design;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using Pharmacy.Presentation.Module.Patient.ViewModels.Resources;
using Pharmacy.Presentation.ViewModelService.Converter;
using System.Linq.Expressions;
using Infrastructure.Common.Exception;
using Infrastructure.DataContract.Helper;
using Pharmacy.DataContract.Common;
using Pharmacy.Presentation.ViewModelService;
using Pharmacy.Presentation.ViewModelService.Navigation;
using Pharmacy.Presentation.ViewportManager;

#endregion

namespace Pharmacy.Presentation.Module.Patient.ViewModels
{
    [TypeConverter(typeof(ViewModelConverter<PatientPaymentCardGridViewItemModel, IPatientPaymentCardGridViewItemModel>))]
    public class PatientPaymentCardGridViewItemModel : GridViewItemModel<PatientPaymentCardDataContract>, IPatientPaymentCardGridViewItemModel
    {
        #region Constructors

        public PatientPaymentCardGridViewItemModel() : base(typeof (PatientPaymentCardGridViewItemModel).Name)
        {
        }

        #endregion

        #region IPatientPaymentCardGridViewItemModel Members

        /// <summary>
        /// Active maps to Status Active and false to Inactive; setting the current value returns
        /// early so the row is not marked dirty.
        /// </summary>
        public Boolean IsActive
        {
            get { return Binding.Status == TypeState.Active; }
            set
            {
                if (value == IsActive)
                {
                    return;
                }

                Binding.Status = value ? TypeState.Active : TypeState.Inactive;

                HandleDirtyFlag(PropertySupport.ExtractPropertyName(() => IsActive));
            }
        }

        public String CardType
        {
            get
            {
                // Returns an empty string when there is no card or no card type, otherwise the
                // type's localized text.
                return Binding?.CardType == null
                    ? String.Empty
                    : EnumHelper.GetLocalizedText(Binding.CardType.Value, null);
            }
        }

        public String MaskedCardNumber
        {
            get { return Binding == null ? String.Empty : Binding.MaskedCardNumber; }
        }

        public String ExpiryDate
        {
            // An empty string is shown when there is no card or no expiry date; otherwise the
            // card's own formatter builds the text.
            get { return Binding?.ExpiryDate == null ? String.Empty : Binding.FormattedExpiryDate(); }
        }

        public String CardholderName
        {
            get { return Binding == null ? String.Empty : Binding.CardholderName; }
        }

        #endregion

        public override void RefreshDataModel()
        {
            RaisePropertyChanged(() => IsActive);
            RaisePropertyChanged(() => CardType);
            RaisePropertyChanged(() => MaskedCardNumber);
            RaisePropertyChanged(() => ExpiryDate);
            RaisePropertyChanged(() => CardholderName);
        }

        /// <summary>
        /// Refreshes the displayed values first, then flags each of the five displayed properties
        /// as dirty.
        /// </summary>
        public override void SetDirtyRow()
        {
            RefreshDataModel();

            HandleDirtyFlag(PropertySupport.ExtractPropertyName(() => IsActive));
            HandleDirtyFlag(PropertySupport.ExtractPropertyName(() => CardType));
            HandleDirtyFlag(PropertySupport.ExtractPropertyName(() => MaskedCardNumber));
            HandleDirtyFlag(PropertySupport.ExtractPropertyName(() => ExpiryDate));
            HandleDirtyFlag(PropertySupport.ExtractPropertyName(() => CardholderName));
        }

        /// <summary>
        /// Returns the underlying data contract associated to the view model item
        /// </summary>
        /// <param name="dataContract">output value set with the associated data contract</param>
        public override void AssignDataContext(ref PatientPaymentCardDataContract dataContract)
        {
            // Hands back the current Binding itself, which may be null if no card has been set.
            dataContract = Binding;
        }

        /// <summary>
        /// The row accepts any navigation request, but OnNavigatedTo then throws, so navigating to
        /// it fails with a deprecation error.
        /// </summary>
        protected override Boolean IsNavigationTarget(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
        {
            return true;
        }

        protected override NavigationResult OnNavigatedTo(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
        {
            throw new RequestNavigateDeprecatedException(GetType(), requestType.ToString());
        }

        public void SetCurrentPatientPaymentCard(PatientPaymentCardDataContract patientPaymentCard)
        {
            // Deactivating and entering the loading state before assigning Binding keeps the
            // assignment from being treated as a user edit; both are reset afterwards.
            Active = false;
            Loading = true;

            // Clear the dirty flags before DataBinding so that the DirtyIndicatorRectangle isn't visible.
            ClearDirtyFlags();

            Binding = patientPaymentCard;

            Active = true;
            Loading = false;
        }

        public override void SetCurrentModel(PatientPaymentCardDataContract model)
        {
            SetCurrentPatientPaymentCard(model);
        }

        public override void OnLanguageChange(CultureInfo culture)
        {
            base.OnLanguageChange(culture);

            // CardType holds localized text, so the displayed values are refreshed after the base
            // class handles the new culture.
            RefreshDataModel();
        }
    }
}
