using CommonServiceLocator;
using Unity;
using Pharmacy.Presentation.Module.Patient.ViewModels;
using System;
using System.Globalization;

namespace Pharmacy.Presentation.Module.Patient.Converter
{
    /// <summary>
    /// Converssion du format <see cref="PatientDisDataModel" /> en <see cref="PatientDetailDemographicViewModel" />.
    /// </summary>
    public class PatientSearchDisDetailConverter : System.Windows.Data.IValueConverter
    {
        /// <summary>
        /// Converze si le type est du bon.
        /// </summary>
        /// <param name="value">Résultat recherché</param>
        /// <param name="targetType">Type cible</param>
        /// <param name="parameter">Paramètre</param>
        /// <param name="culture">Culture</param>
        /// <returns>Résultat converti</returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Anything other than a provincial patient model, including null, gives null and no
            // view model is created.
            var patient = value as PatientDisDataModel;

            if (patient == null)
            {
                return null;
            }

            // Le viewModel du patient doit affiché sans la partie DIS (mode DIS)
            var patientModel = ServiceLocator.Current.GetInstance<IUnityContainer>().Resolve<PatientDetailDemographicViewModel>();
            // The provincial model is converted to a patient data contract so it can use the same
            // view model as local patients.
            patientModel.SetCurrentPatient(patient.ToPatientDataContract());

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
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The binding is one-way; writing the view model back throws.
            throw new NotImplementedException();
        }
    }
}
