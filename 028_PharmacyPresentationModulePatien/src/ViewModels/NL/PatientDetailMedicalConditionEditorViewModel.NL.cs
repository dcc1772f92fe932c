/*
 * Adjusts the medical condition editor. The constructor enables private notes. The view is
 * editable only for a bound record that did not come from DIS, and history shows only for existing
 * records while DIS is active. New entries start with Inferred as reporter and the current UTC
 * time as the reported date, and active dates in the future are blocked.
 */
using Pharmacy.DataContract.Note;
using Pharmacy.DataContract.Patient;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Container.Event;
using Pharmacy.Presentation.Container.Interface.Patient;
using Pharmacy.Presentation.Controller;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Module.Patient.Interface;
using Pharmacy.Presentation.Services;
using Pharmacy.Presentation.ViewModel;
using System;
using System.Linq;
using System.Windows.Controls;
using Pharmacy.Common;
using Pharmacy.DataContract.Patient.Enum;
using Pharmacy.Presentation.Context;
using Pharmacy.Presentation.DIS;
using DateTimeContext = Infrastructure.Common.DateTimeContext;
using InformationSystem = Pharmacy.DataContract.Patient.Enum.InformationSystem;

namespace Pharmacy.Presentation.Module.Patient.ViewModels.NL
{
    public class PatientMedicalConditionEditorViewModelNL : PatientMedicalConditionEditorViewModel
    {
        public PatientMedicalConditionEditorViewModelNL(Func<IPatientClinicalInformationController> controller) : base(controller)
        {
            NoteGridViewModel.IsPrivateAvailable = true;
        }

        public override Boolean IsViewEnabled
        {
            get
            {
                return Binding != null && Binding.Any() &&
                       Binding.First().System != InformationSystem.DIS;
            }
        }

        public override Boolean IsHistoryVisible
        {
            get
            {
                return !IsNewOne && IsDisActivated;
            }
        }

        /// <summary>
        /// Read-only views get an empty blackout list. Otherwise every date from one day after now
        /// is blocked, and an active date already in the future is moved back to now. For example,
        /// an active date set for tomorrow becomes the current time.
        /// </summary>
        protected override void InitActiveBlackoutDates()
        {
            if (!EnableModification)
            {
                ActiveBlackoutDates = new CalendarDateRange[] { };

                return;
            }

            ActiveBlackoutDates = new CalendarDateRange[] { new CalendarDateRange(DateTimeContext.Now.AddDays(1), DateTime.MaxValue) };

            if (ActiveDate > DateTimeContext.Now)
            {
                ActiveDate = DateTimeContext.Now;
            }
        }

        protected override void InitReportedBy()
        {
            // The reported date uses UtcNow, while the active-date checks in this class compare
            // against DateTimeContext.Now.
            ReportedBy = ReporterType.Inferred;
            ReportedDate = DateTimeContext.UtcNow;
        }
    }
}
