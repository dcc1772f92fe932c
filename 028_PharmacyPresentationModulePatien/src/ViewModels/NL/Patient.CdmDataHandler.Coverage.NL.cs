using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Infrastructure.Client.CDM.UpdateProvider;
using Infrastructure.Common;
using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.DataAccessBase.Exceptions;
using Infrastructure.DataContract.InsuranceCard;
using Infrastructure.DataContract.Provider;
using Infrastructure.DataContract.SearchProvider;
using Infrastructure.Proxy.CDS;
using Unity;
using Pharmacy.Common;
using Pharmacy.Common.Extensions;
using Pharmacy.DataContract.Patient;
using Pharmacy.Presentation.Controller;
using Pharmacy.Presentation.Controller.Interface;
using Pharmacy.Presentation.Controller.Interface.Patient;
using Pharmacy.Presentation.Controller.Interface.Validation;
using Pharmacy.Presentation.DataHandler;
using Pharmacy.Presentation.Module.Patient.Interface;
using Pharmacy.Presentation.SearchProvider;
using Pharmacy.Presentation.ViewModels;
using Pharmacy.Common.Enum;
using Pharmacy.Common.Manager;
using Pharmacy.Common.PrintingManager.PdfGenerator;
using Pharmacy.DataContract;
using Pharmacy.DataContract.Channel;
using Pharmacy.DataContract.DIS;
using Pharmacy.DataContract.Dis.Trust;
using Pharmacy.DataContract.Dispensing;
using Pharmacy.DataContract.Dispensing.Error;
using Pharmacy.DataContract.Dispensing.Workflow.StateData;
using Pharmacy.DataContract.Event.BusinessLogicRule;
using Pharmacy.DataContract.Event.BusinessLogicRule.Enum;
using Pharmacy.DataContract.InsuranceCard;
using Pharmacy.DataContract.Note;
using Pharmacy.DataContract.Reports;
using Pharmacy.DataContract.Reports.PrintLogStatus;
using Pharmacy.DataContract.Reports.PrintLogStatus.Enum;
using Pharmacy.DataContract.State;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Container.Event;
using Pharmacy.Presentation.Container.Interface.Common;
using Pharmacy.Presentation.Container.Interface.FileExplorer;
using Pharmacy.Presentation.Container.Interface.Invoice;
using Pharmacy.Presentation.Container.Interface.Patient;
using Pharmacy.Presentation.Container.Interface.Prescription;
using Pharmacy.Presentation.Container.Interface.Workspace;
using Pharmacy.Presentation.Context;
using Pharmacy.Presentation.Controller.Pharmacist;
using Pharmacy.Presentation.DIS;
using Pharmacy.Presentation.DisDataProvider;
using Pharmacy.Presentation.Events;
using Pharmacy.Presentation.Events.FileExplorerViewClosing;
using Pharmacy.Presentation.Events.InformationSent;
using Pharmacy.Presentation.Events.PatientViewClosing;
using Pharmacy.Presentation.Events.RefreshSelectedPatient;
using Pharmacy.Presentation.Events.RxHistoryListSelected;
using Pharmacy.Presentation.Interface;
using Pharmacy.Presentation.Module.Patient.Events.BackFromSavingWithWaringOrError;
using Pharmacy.Presentation.Module.Patient.Events.PatientWorkspace;
using Pharmacy.Presentation.Module.Patient.Properties;
using Pharmacy.Presentation.Module.Patient.ViewModels.NL;
using Pharmacy.Presentation.NoteDataHandler;
using Pharmacy.Presentation.Reports.Cdtn;
using Pharmacy.Presentation.Reports.InformationFormular.NL;
using Pharmacy.Presentation.RuleManager;
using Pharmacy.Presentation.Services;
using Pharmacy.Presentation.Services.RelatedProduct;
using Pharmacy.Presentation.View.DIS;
using Pharmacy.Presentation.ViewModel;
using Pharmacy.Presentation.ViewModel.BindingProgress;
using Pharmacy.Presentation.ViewModelService;
using Pharmacy.Presentation.ViewModelService.Converter;
using PopupReport.Event;
using Infrastructure.DataContract.Enum;
using Infrastructure.Printing;
using Infrastructure.ServiceLocator;
using Infrastructure.WPF.ViewModel;
using Pharmacy.Common.Constants;
using Pharmacy.Common.ServiceLocator;
using Pharmacy.DataContract.DIR;
using Pharmacy.DataContract.MedicationProfile;
using Pharmacy.DataContract.Patient.Enum;
using Pharmacy.DataContract.Report.NL.InformationFormula;
using Pharmacy.Presentation.Container.Interface.Report.NL;
using Pharmacy.DataContract.Report.NL.TreatmentForms;
using Pharmacy.DataContract.Report.TreatmentForms;
using Pharmacy.Presentation.Module.Patient.Properties.NL;
using Pharmacy.Presentation.MedicationProfile.Dao;
using Pharmacy.Presentation.Properties;
using SelectPrintObject;
using CdtnPrintDefinition = Pharmacy.Presentation.Container.Interface.Patient.CdtnPrintDefinition;
using PDFGenerationType = Pharmacy.Common.PrintingManager.PdfGenerator.PDFGenerationType;

namespace Pharmacy.Presentation.Module.Patient.ViewModels.NL
{
   
    /// <summary>
    /// NL coverage editor. It pre-fills the person number on the NLPDP insurance card from the
    /// patient's PHN.
    /// </summary>
    [TypeConverter(typeof(ViewModelConverter<PatientDetailCoverageEditorViewModelNL, IPatientDetailCoverageEditorViewModel>))]
    public class PatientDetailCoverageEditorViewModelNL : PatientDetailCoverageEditorViewModel
    {
        #region Constructors and Destructor
        public PatientDetailCoverageEditorViewModelNL(Func<IShellConfigurationManager> configurationManager)
            : base(configurationManager)
        {
        }

        #endregion

        #region Override Methods
        
        /// <summary>
        /// Runs only for the NLPDP card. A person number that is already present, including one
        /// typed by the user, is never overwritten.
        /// </summary>
        protected override void PrePopulateCardInformation()
        {
            // If current card is not the NLPDP card we return
            if (CurrentInsuranceCard == null || CurrentInsuranceCard.UniqueId != ConstantUniqueIds.NlpdpInsuranceCard)
            {
                return;
            }

            // check if current person number was not entered before by the user (manually) 
            if (FieldCollection != null && FieldCollection.ContainsKey(CardFieldNameEnum.PersonNumber.ToString()))
            {
                // we already have person number so just return
                return;
            }

            if (FieldCollection == null)
                FieldCollection = new Dictionary<String, String>();

            // When there is no patient, or no non-empty PHN, the field is still created with an
            // empty string. This marks it as populated, so later calls return early.
            PatientDataContract patient = PatientDetailCoverageViewModel != null ? PatientDetailCoverageViewModel.GetCurrentPatient() : null;
            String phnValue = String.Empty;
            if (patient != null && patient.PhnCollection != null && patient.PhnCollection.Any())
            {
                // get only the first non-empty person number
                var phn = patient.PhnCollection.FirstOrDefault(p => !String.IsNullOrEmpty(p.Phn));
                if (phn != null)
                {
                    phnValue = phn.Phn;
                }
            }

            FieldCollection[CardFieldNameEnum.PersonNumber.ToString()] = phnValue;
        }
       
        #endregion
    }
}
