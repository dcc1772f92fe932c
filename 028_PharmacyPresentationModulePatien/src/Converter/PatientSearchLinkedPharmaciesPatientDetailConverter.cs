using CommonServiceLocator;
using Unity;
using Pharmacy.DataContract.Patient;
using Pharmacy.Presentation.Module.Patient.ViewModels;
using System;
using System.Globalization;

namespace Pharmacy.Presentation.Module.Patient.Converter
{
    /// <summary>
    /// Converssion du format <see cref="PatientDataContract" /> en <see cref="PatientDetailDemographicViewModel" />.
    /// </summary>
    public class PatientSearchLinkedPharmaciesPatientDetailConverter : System.Windows.Data.IValueConverter
    {
        /// <summary>
        /// Converze si le type est du bon.
        /// </summary>
        /// <param name="value">Résultat recherché</param>
        /// <param name="targetType">Type cible</param>
        /// <param name="parameter">Paramètre</param>
        /// <param name="culture">Culture</param>
        /// <returns>Résultat converti</returns>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Anything other than a patient data contract, including null, gives null, so the
            // bound view shows no detail.
            var patient = value as PatientDataContract;

            if (patient == null)
            {
                return null;
            }

            // Le viewModel du patient doit affiché sans la partie DIS (mode lien patient-pharmacie)
            var patientModel = ServiceLocator.Current.GetInstance<IUnityContainer>().Resolve<PatientDetailDemographicViewModel>();
            patientModel.SetCurrentPatient(patient);

            return patientModel;
        }

        /// <summary>
        ///  Ce converter est en lecture seule.
        /// </summary>
        /// <param name="value">Valeure</param>
        /// <param name="targetType">Type cible</param>
        /// <param name="parameter">Paramètre</param>
        /// <param name="culture">Culture</param>
        /// <returns>Exception impossible</returns>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The binding is one-way; a two-way binding here throws when the target value is
            // written back.
            throw new NotImplementedException();
        }
    }
}
