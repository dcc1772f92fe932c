using System.Globalization;
using Infrastructure.DataContract.DIS;
using Microsoft.Practices.Prism.ViewModel;
using Pharmacy.DataContract.Prescription;

namespace Pharmacy.Presentation.Module.Prescription.ViewModels
{
    /// <summary>
    /// One ingredient in the DIS lists: an ingredient of the DIS medication, or a component of the
    /// prescription's compound.
    /// </summary>
    public class DisIngredientItemViewModel : NotificationObject
    {
        #region Fields

        private readonly DisIngredient _disIngredient;
        private readonly PrescriptionCompoundCompositionDataContract _compoundComposition;

        #endregion

        #region Constructors

        public DisIngredientItemViewModel(DisIngredient disIngredient)
        {
            _disIngredient = disIngredient;
        }

        public DisIngredientItemViewModel(PrescriptionCompoundCompositionDataContract compoundComposition)
        {
            _compoundComposition = compoundComposition;
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Raises a change for every property, so the localized texts are read again.
        /// </summary>
        public void OnLanguageChange(CultureInfo culture)
        {
            RaisePropertyChanged("");
        }

        #endregion
    }
}
