using Infrastructure.Common.Extension;
using Pharmacy.Presentation.Module.Patient.ViewModels.Resources;
using System.Globalization;
using Syrafen.Shared.DSQ.BusinessObjects;
using Infrastructure.Common.Helpers;
using Pharmacy.Presentation.Composite;
using PatientLabTestDSQItemViewModelRes = Pharmacy.Presentation.Module.Patient.ViewModels.Resources.PatientLabTestDSQItemViewModel;

namespace Pharmacy.Presentation.Module.Patient.ViewModels
{
    /// <summary>
    /// Represent a DsqLaboratoryTestItemViewModel
    /// </summary>
    public class PatientLabTestDSQItemViewModel : CompositeViewModel
    {
        #region Properties

        /// <summary>
        /// Gets or sets the DSQLaboratoryTestList.
        /// </summary>
        public DsqLaboratoryTestList DSQLaboratoryTestList { get; set; }

        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="PatientLabTestDSQItemViewModel"/> class.
        /// </summary>
        /// <param name="dsqLaboratoryTestList"></param>
        public PatientLabTestDSQItemViewModel(DsqLaboratoryTestList dsqLaboratoryTestList)
        {
            DSQLaboratoryTestList = dsqLaboratoryTestList;
        }

        /// <summary>
        /// Raise the property change when the culture change
        /// </summary>
        /// <param name="culture"></param>
        public override void OnLanguageChange(CultureInfo culture)
        {
            base.OnLanguageChange(culture);

            // SamplingDate and NormalAbnormal are the only texts built from culture-dependent
            // resources or formatting; the rest come straight from the model and need no refresh.
            RaisePropertyChanged(() => SamplingDate);
            RaisePropertyChanged(() => NormalAbnormal);
        }


        #region View Binding Properties


        /// <summary>
        /// Gets the Description
        /// </summary>
        public string Description
        {
            get { return DSQLaboratoryTestList?.Description; }
        }

        /// <summary>
        /// Gets the MotsClesDocumentClinique
        /// </summary>
        public string Detail
        {
            get { return DSQLaboratoryTestList?.MotsClesDocumentClinique; }
        }

        /// <summary>
        /// Gets the SamplingDate
        /// </summary>
        public string SamplingDate
        {
            get
            {
                if (DSQLaboratoryTestList?.DateHeurePrelevement == null)
                {
                    return string.Empty;
                }

                // The date is formatted with the application's active culture rather than the
                // thread culture, so a language switch takes effect once OnLanguageChange raises
                // SamplingDate.
                return
                    DSQLaboratoryTestList.DateHeurePrelevement.Value.GetLocalizedDateTime(
                        LanguageHelper.ConvertToCultureInfo(ViewModelFactory.ApplicationContext.ActiveCultureName));
            }
        }

        /// <summary>
        /// Gets the NormalAbnormal
        /// </summary>
        public string NormalAbnormal
        {
            get
            {
                // The indicator is a nullable flag: true shows Abnormal, false shows Normal, and
                // null or a missing model falls through to Undefined.
                if (DSQLaboratoryTestList?.IndicateurAnormalite == true)
                {
                    return PatientLabTestDSQItemViewModelRes.Abnormal;
                }

                if (DSQLaboratoryTestList?.IndicateurAnormalite == false)
                {
                    return PatientLabTestDSQItemViewModelRes.Normal;
                }

                return PatientLabTestDSQItemViewModelRes.Undefined;
            }
        }

        /// <summary>
        /// Gets the Status
        /// </summary>
        public string Status
        {
            get { return DSQLaboratoryTestList?.StatutRequeteSelonLangue; }
        }

        /// <summary>
        /// Gets the ProfessionalName
        /// </summary>
        public string ProfessionalName
        {
            // With no model or missing names the parts format as empty, so the result can be a
            // lone space or carry a leading or trailing space.
            get { return string.Format("{0} {1}", DSQLaboratoryTestList?.PrescriptorFirstName, DSQLaboratoryTestList?.PrescriptorLastName); }
        }

        /// <summary>
        /// Gets the IsAbnormal.
        /// </summary>
        public bool IsAbnormal
        {
            // Null counts as not abnormal here, unlike NormalAbnormal, which reports it as
            // Undefined.
            get { return DSQLaboratoryTestList?.IndicateurAnormalite == true; }
        }
        #endregion
    }
}
