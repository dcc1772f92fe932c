/*
 * Wraps one patient group contract as a grid row and exposes display strings that the
 * PatientGroupHelper formatters compute from Binding each time they are read. Nothing is cached,
 * so RefreshDataModel only raises change notifications and the bound view reads the values again.
 * SetCurrentPatientGroup and SetCurrentModel swap in a new contract with Active off and Loading
 * on. Language changes and SetDirtyRow both go through RefreshDataModel. The two
 * request-navigation hooks always throw.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using Infrastructure.Common.Exception;
using Infrastructure.Common.Helpers;
using Infrastructure.WPF.ViewModelService.Validation;
using Microsoft.Practices.Prism;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Prism.ViewModel;
using Pharmacy.DataContract.Patient;
using Pharmacy.Presentation.Container.Interface.Patient;
using Pharmacy.Presentation.Module.Patient.ViewModels.Resources;
using Pharmacy.Presentation.ViewModel;
using Pharmacy.Presentation.ViewModelService.Converter;
using Pharmacy.Presentation.ViewModelService.Navigation;
using NavigationResult = Pharmacy.Presentation.ViewModelService.Navigation.NavigationResult;

namespace Pharmacy.Presentation.Module.Patient.ViewModels
{
    [TypeConverter(typeof(ViewModelConverter<PatientDetailGroupGridViewItemModel, IPatientDetailGroupGridViewItemModel>))]
    public class PatientDetailGroupGridViewItemModel : GridViewItemModel<PatientGroupDataContract>, IPatientDetailGroupGridViewItemModel
    {
        #region Constructor

        public PatientDetailGroupGridViewItemModel()
            : base(typeof(PatientDetailGroupGridViewItemModel).Name)
        {
        }

        #endregion

        #region Methods
        
        /// <summary>
        /// Fetches nothing; it only re-raises notifications, so Binding must already be set through
        /// SetCurrentPatientGroup.
        /// </summary>
        public void Load()
        {
            this.RefreshDataModel(); 
        }
        
        public override void RefreshDataModel()
        {
            // Each getter derives its value from Binding, so raising these names is enough for the
            // view to show a new contract or a new day.
            this.RaisePropertyChanged(() => this.GroupNameAndNumber);
            this.RaisePropertyChanged(() => this.FileNumber);
            this.RaisePropertyChanged(() => this.AdmissionDate);
            this.RaisePropertyChanged(() => this.PatientLocation);
            this.RaisePropertyChanged(() => this.IsPatientTemporarilyDeactivated);
            this.RaisePropertyChanged(() => this.PatientTemporarilyDeactivatedText);   
        }

        public override void OnLanguageChange(CultureInfo culture)
        {
            base.OnLanguageChange(culture);
            // Runs after the base handler so resource labels and culture-dependent date strings
            // are read again in the new culture.
            this.RefreshDataModel();
        }   

        public override void SetDirtyRow()
        {
            // Notifications are raised first, then only these four columns are flagged dirty; the
            // two deactivation properties are not.
            this.RefreshDataModel();
            this.HandleDirtyFlag(this.ExtractPropertyName(() => this.GroupNameAndNumber));
            this.HandleDirtyFlag(this.ExtractPropertyName(() => this.FileNumber));
            this.HandleDirtyFlag(this.ExtractPropertyName(() => this.AdmissionDate));
            this.HandleDirtyFlag(this.ExtractPropertyName(() => this.PatientLocation));
        }

        public string GroupNameAndNumber
        {
            get
            {
                // A row with no contract or no group shows an empty cell instead of dereferencing
                // null.
                if (this.Binding == null || this.Binding.Group == null)
                {
                    return string.Empty;
                }
                return PatientGroupHelper.GroupNameAndNumberFormatted(this.Binding.Group.Name, this.Binding.Group.Number);
            }
        }

        public string FileNumber
        {
            get
            {
                if (this.Binding == null)
                {
                    return string.Empty;
                }
                return PatientGroupHelper.FileNumberFormatted(this.Binding.FileNumber);
            }
        }

        public string AdmissionDate
        {
            get
            {
                if (this.Binding == null)
                {
                    return string.Empty;
                }
                return PatientGroupHelper.AdmissionDateFormatted(this.Binding.AdmissionDate);
            }
        }

        public string PatientLocation
        {
           get
            {
                if (this.Binding == null)
                {
                    return string.Empty;
                }
                // The helper receives wing, floor, room, bed and table with " / " as the
                // separator.
                return PatientGroupHelper.PatientLocationFormatted(this.Binding.Wing, this.Binding.Floor, this.Binding.Room, this.Binding.Bed, this.Binding.Table, " / ");
            }
        }

        public bool IsPatientTemporarilyDeactivated
        {
            get
            {
                // Compared against DateTime.Today at read time, so the value can change on a new
                // day without any change to Binding.
                return this.Binding != null && PatientGroupHelper.IsTemporarilyDeactivated(this.Binding.DepartureDate, this.Binding.ReturnDate, DateTime.Today);
            }
        }

        public string PatientTemporarilyDeactivatedText
        {
            // Joins the label, the departure part and the return part with ten spaces each; a
            // missing date gives an empty part but its separator stays, so with only DepartureDate
            // set the text ends in ten trailing spaces.
            get { return string.Format("{0}          {1}          {2}", Resources.PatientDetailGroupGridViewItemModel.PatientTemporarilyDeactivated_Text, this.Binding.DepartureDate.HasValue ? string.Format("{0} {1}", Resources.PatientDetailGroupGridViewItemModel.DepartureDate_Text, this.Binding.DepartureDate.Value.ToShortDateString()) : string.Empty, this.Binding.ReturnDate.HasValue ? string.Format("{0} {1}", Resources.PatientDetailGroupGridViewItemModel.ReturnDate_Text, this.Binding.ReturnDate.Value.ToShortDateString()) : string.Empty); }
        }


        protected override bool IsNavigationTarget(NavigationRequestType requestType, Pharmacy.Presentation.ViewportManager.ViewParameterCollection parameterCollection)
        {
            //Dummy code --> NavigationService.RequestNavigate should be not used
            throw new RequestNavigateDeprecatedException(this.GetType(), requestType.ToString());
        }

        protected override NavigationResult OnNavigatedTo(NavigationRequestType requestType, Pharmacy.Presentation.ViewportManager.ViewParameterCollection parameterCollection)
        {
            //Dummy code --> NavigationService.RequestNavigate should be not used
            throw new RequestNavigateDeprecatedException(this.GetType(), requestType.ToString());
        }

        public void SetCurrentPatientGroup(PatientGroupDataContract patientGroupDataContract)
        {
            // Dirty flags are cleared before Binding changes, so flags from the previous contract
            // never carry over to the new one.
            this.Active = false;
            this.Loading = true; 

            this.ClearDirtyFlags();

            this.Binding = patientGroupDataContract;

            this.Active = true;
            this.Loading = false; 
        }

        #endregion
    

        #region IPersitenceService

        public override void AssignDataContext(ref PatientGroupDataContract dataContract)
        {
            // Hands back the Binding reference itself.
            dataContract = this.Binding;
        }

        public override void SetCurrentModel(PatientGroupDataContract model)
        {
            // Persistence entry point; it follows the same guarded swap as SetCurrentPatientGroup.
            this.SetCurrentPatientGroup(model);
        }
        #endregion
    }
}
