/*
 * Configures the observation editor to allow private notes and to keep the active date from lying
 * in the future. All other behaviour comes from the base observation editor.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Helper;
using Unity;
using Pharmacy.DataContract.DIS;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Note;
using Pharmacy.Presentation.Container.Event;
using Pharmacy.Presentation.Container.Interface.Patient;
using Pharmacy.Presentation.Controller;
using Pharmacy.Presentation.DIS;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Module.Patient.Interface;
using Pharmacy.Presentation.Module.Patient.ViewModels;
using Pharmacy.Presentation.Services;
using Pharmacy.Presentation.ViewModel;
using Pharmacy.Presentation.ViewModelService;
using Pharmacy.Presentation.ViewModelService.Converter;
using System.Windows.Controls;
using Pharmacy.Common;
using Pharmacy.DataContract;
using Pharmacy.DataContract.Common;
using Infrastructure.DataContract.Patient;
using Pharmacy.Presentation.Context;
using DateTimeContext = Infrastructure.Common.DateTimeContext;

namespace Pharmacy.Presentation.Module.Patient.ViewModels.NL
{
    /// <summary>
    ///     Lab/Clinical measurements.
    /// </summary>
    [TypeConverter(typeof(ViewModelConverter<PatientDetailObservationEditorViewModelNL, IPatientDetailObservationEditorViewModel>))]
    public class PatientDetailObservationEditorViewModelNL : PatientDetailObservationEditorViewModel
    {
        #region Constructors and Destructor
        /// <summary>
        /// The base constructor runs first, so NoteGridViewModel is already available when private
        /// notes are enabled here.
        /// </summary>
        public PatientDetailObservationEditorViewModelNL()
        {
            NoteGridViewModel.IsPrivateAvailable = true;
        }

        #endregion

        #region Override Methods

        /// <summary>
        /// Editable views block every date from one day after the current time up to
        /// DateTime.MaxValue. An active date already past now is clamped back to now, so one set an
        /// hour ahead becomes the current time. Read-only views get an empty blackout list, which
        /// leaves any date selectable.
        /// </summary>
        protected override void InitActiveBlackoutDates()
        {
            if (!EnableModification)
            {
                ActiveBlackoutDates = new CalendarDateRange[] { };

                return;
            }

            ActiveBlackoutDates = new CalendarDateRange[] { new CalendarDateRange(DateTimeContext.Now.AddDays(1), DateTime.MaxValue) };

            if ((ActiveDate != null) && ActiveDate > DateTimeContext.Now)
            {
                ActiveDate = DateTimeContext.Now;
            }
        }
        #endregion

    }
}
