/*
 * Fills in the person number on an insurance card's field collection when the card being edited is
 * the NLPDP card. The value comes from the first non-empty entry in the current patient's
 * PhnCollection, which is reached through the parent coverage view model. A person number key
 * already in the collection is kept as it is. The collection is created on demand, so the method
 * also works before any card field has been entered.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Infrastructure.Common;
using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Common;
using Unity;
using Pharmacy.Common;
using Pharmacy.DataContract.Patient;
using Pharmacy.Presentation.Controller;
using Pharmacy.Presentation.DataHandler;
using Pharmacy.Presentation.Module.Patient.Interface;
using Pharmacy.DataContract;
using Pharmacy.DataContract.DIS;
using Pharmacy.DataContract.Note;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Container.Event;
using Pharmacy.Presentation.Container.Interface.Patient;
using Pharmacy.Presentation.Container.Interface.Prescription;
using Pharmacy.Presentation.Context;
using Pharmacy.Presentation.DIS;
using Pharmacy.Presentation.Module.Patient.ViewModels.NL;
using Pharmacy.Presentation.Services;
using Pharmacy.Presentation.ViewModel;
using Pharmacy.Presentation.ViewModelService;
using Pharmacy.Presentation.ViewModelService.Converter;
using Infrastructure.DataContract.Enum;
using Infrastructure.Printing;
using Pharmacy.DataContract.Patient.Enum;

namespace Pharmacy.Presentation.Module.Patient.ViewModels.NL
{
   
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
        /// Does nothing for any other card, or when there is no card at all.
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

            // With no parent view model, no patient, or no non-empty number, the key is still
            // written with String.Empty. The ContainsKey check above then treats it as already
            // entered on later calls.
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

            // The key is the enum member's name, which is the same string the ContainsKey check
            // uses.
            FieldCollection[CardFieldNameEnum.PersonNumber.ToString()] = phnValue;
        }
       
        #endregion
    }
}
