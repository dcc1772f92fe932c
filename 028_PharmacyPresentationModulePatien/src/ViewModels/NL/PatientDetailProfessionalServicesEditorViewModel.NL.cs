/*
 * Configures the professional services editor. It enables private notes, always shows the
 * DIS-excluded option, and keeps the consultation start from lying in the future. The search
 * provider is passed unchanged to the base editor, which does the rest of the work.
 */
using Infrastructure.DataContract;
using Pharmacy.DataContract.Note;
using Pharmacy.DataContract.Patient;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Container.Event;
using Pharmacy.Presentation.Controller;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Module.Patient.Interface;
using Pharmacy.Presentation.Services;
using Pharmacy.Presentation.ViewModel;
using Pharmacy.Presentation.ViewModelService.Converter;
using System;
using System.ComponentModel;
using System.Windows.Controls;
using Pharmacy.DataContract.Patient.Enum;
using Pharmacy.Presentation.Context;
using Pharmacy.Presentation.Container.Interface.Patient;
using DateTimeContext = Infrastructure.Common.DateTimeContext;

namespace Pharmacy.Presentation.Module.Patient.ViewModels.NL
{
    /// <summary>
    /// View model for editing the professional services.
    /// </summary>
    [TypeConverter(typeof(ViewModelConverter<PatientDetailProfessionalsServicesEditorViewModelNL, IPatientDetailProfessionalsServicesEditorViewModel>))]
    public class PatientDetailProfessionalsServicesEditorViewModelNL : PatientDetailProfessionalsServicesEditorViewModel
    {
        #region Constructors and Destructor
        public PatientDetailProfessionalsServicesEditorViewModelNL(IAllergySearchAutoCompleteProvider searchProvider)
            : base(searchProvider)
        {
            NoteGridViewModel.IsPrivateAvailable = true;
        }

        #endregion

        #region Overrides of PatientDetailProfessionalsServicesEditorViewModel

        /// <summary>
        /// Flag to verify whether the property is visible based on the judication or not
        /// </summary>
        public override Boolean IsDisExcludedVisible
        {
            // Returns true in every state, so this editor always shows the option.
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Uses IsEnabled and ConsultationStartTime in place of the active date. A disabled editor
        /// gets an empty blackout list. An enabled one blocks dates from one day after now, and a
        /// start time already in the future is reset to now.
        /// </summary>
        protected override void InitConsultationStartBlackoutDates()
        {
            if (!IsEnabled)
            {
                ConsultationStartBlackoutDates = new CalendarDateRange[] { };
                return;
            }

            ConsultationStartBlackoutDates = new CalendarDateRange[] { new CalendarDateRange(DateTimeContext.Now.AddDays(1), DateTime.MaxValue) };

            // For example, a consultation start entered two hours ahead of now is replaced by the
            // current time, and one in the past is left as it is.
            if ((ConsultationStartTime != null) && ConsultationStartTime > DateTimeContext.Now)
            {
                ConsultationStartTime = DateTimeContext.Now;
            }
        }

        #endregion
    }
}
