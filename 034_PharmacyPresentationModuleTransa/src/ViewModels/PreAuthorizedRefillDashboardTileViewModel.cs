/*
 * Presents one pre-authorized refill as a data-entry dashboard tile, reading the patient, next
 * operation date, Rx count and recurrence from a data contract. The patient and workflow
 * controllers are wrapped in Lazy, so they are only built the first time the popup command runs.
 * Opening the tile passes the patient and refill identifiers, plus the auto-refill flag, to a
 * helper that shows the refill confirmation popup with consent. Filtering never matches when only
 * blocked work orders are requested, and otherwise searches the names and the due date.
 */
using Infrastructure.Common.Extension;
using Infrastructure.Common.Helpers;
using Pharmacy.Common;
using Pharmacy.DataContract.AR;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Prescription;
using Pharmacy.DataContract.TaskItem;
using Pharmacy.DataContract.Transaction;
using Pharmacy.Presentation.Controller;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Model;
using Pharmacy.Presentation.Module.Transaction.CompositeViewModels.Resources;
using Pharmacy.Presentation.Workflow;
using System;
using System.Globalization;
using System.Linq;

namespace Pharmacy.Presentation.Module.Transaction.ViewModels
{
    public class PreAuthorizedRefillDashboardTileViewModel : RxDataEntryDashboardTileBaseViewModel
    {
        private readonly PreAuthorizedRefillDashboardTileDataContract _preAuthorizedRefillDashboardTile;
        private readonly Lazy<IPatientModuleController> _patientController;
        private readonly Lazy<IWorkflowClientController> _workflowClientControllerFactory;

        public PreAuthorizedRefillDashboardTileViewModel(PreAuthorizedRefillDashboardTileDataContract preAuthorizedRefillDashboardTile, Func<IPatientModuleController> patientController, Func<IWorkflowClientController> workflowClientControllerFactory)
            : base(typeof(PreAuthorizedRefillDashboardTileViewModel).Name)
        {
            _preAuthorizedRefillDashboardTile = preAuthorizedRefillDashboardTile;
            // Lazy built from a Func runs the factory at most once, on the first read of
            // PatientController; the workflow controller below behaves the same way.
            _patientController = new Lazy<IPatientModuleController>(patientController);
            _workflowClientControllerFactory = new Lazy<IWorkflowClientController>(workflowClientControllerFactory);
        }

        protected IPatientModuleController PatientController
        {
            get { return _patientController.Value; }
        }

        private IWorkflowClientController WorkflowClientController
        {
            get { return _workflowClientControllerFactory.Value; }
        }

        public override Guid ResponsibleUniqueId
        {
            get
            {
                // For this tile the responsible person is the patient, so ResponsibleFullName and
                // PatientFullName return the same text and the name search checks it twice.
                return _preAuthorizedRefillDashboardTile.PatientUniqueId;
            }
        }

        public override string ResponsibleFullName
        {
            get
            {
                return _preAuthorizedRefillDashboardTile.PatientFullName();
            }
        }

        public override string PatientFullName
        {
            get
            {
                return _preAuthorizedRefillDashboardTile.PatientFullName();
            }
        }

        public override DateTime? DueDate
        {
            get
            {
               // The due date is the next operation date; when it is null, DueDateString is null
               // and the date search never matches.
               return _preAuthorizedRefillDashboardTile.NextOperationDate;
            }
        }

        public override string DueDateString
        {
            get
            {
                if (DueDate == null)
                {
                    return null;
                }
                // The date is formatted in the application's active culture and the local time
                // zone, so it has to be re-read after a language change.
                return DueDate.Value.GetLocalizedDateTime(LanguageHelper.ConvertToCultureInfo(ViewModelFactory.ApplicationContext.ActiveCultureName), TimeZoneInfo.Local, true);
            }
        }

        public override bool IsOverdue
        {
            get
            {
                return _preAuthorizedRefillDashboardTile.IsOverdue();
            }
        }

        public override int TaskCount
        {
            get
            {
                // The count shown is the number of prescriptions in the refill, not a count of
                // task items.
                return _preAuthorizedRefillDashboardTile.RxCount;
            }
        }

        public override string WorkOrderNumberList
        {
            get
            {
                // A pre-authorized refill has no work orders to list, so the tile shows no work
                // order numbers.
                return string.Empty;
            }
        }

        public override bool IsAllWorkOrderBlocked
        {
            get
            {
                // Always false, so this tile never appears fully blocked.
                return false;
            }
        }

        public string RecurrenceDescription
        {
            get
            {
                return _preAuthorizedRefillDashboardTile.RecurrenceDescription();
            }
        }

        protected override void OpenPopupCommandExecute()
        {
            // Ignore invalid data
            if (_preAuthorizedRefillDashboardTile == null || _preAuthorizedRefillDashboardTile.PatientUniqueId == Guid.Empty)
            {
                return;
            }

            // This is the first place either controller is resolved, so its factory runs here on
            // the first click.
            PreAuthorizedRefillsHelper.ShowNextPreAuthorizedRefillConfirmationPopupWithConsent(EventManager, PatientController, WorkflowClientController,  _preAuthorizedRefillDashboardTile.PatientUniqueId, _preAuthorizedRefillDashboardTile.PreAuthorizedRefillUniqueId, _preAuthorizedRefillDashboardTile.IsAutoRefill);
        }

        public override void OnLanguageChange(CultureInfo culture)
        {
            base.OnLanguageChange(culture);
            // Only DueDateString depends on the culture, so only it is re-raised for the bound
            // view to reformat.
            RaisePropertyChanged(() => DueDateString);
        }

        public override bool Filter(string criteria, bool showOnlyBlockedWorkOrders)
        {
            // No blocked for preauthorized refills
            if (showOnlyBlockedWorkOrders)
            {
                return false;
            }

            // Blank or whitespace criteria match every tile.
            return string.IsNullOrWhiteSpace(criteria) || ContainSearchCriteria(criteria);
        }

        private bool ContainSearchCriteria(string criteria)
        {
            // The text is split on single spaces, so a double space gives an empty part; IndexOf
            // of an empty string returns 0, so that part matches any name. For example, "Ann  Lee"
            // becomes "Ann", "" and "Lee".
            var splitCriteria = criteria.Split(' ');

            // A one-word search is a case-insensitive substring test on either name; if neither
            // matches, the code falls through to the date check.
            if (splitCriteria.Length == 1)
            {
                // Simple search criteria
                if (ResponsibleFullName.IndexOf(criteria, StringComparison.InvariantCultureIgnoreCase) != -1)
                {
                    return true;
                }

                if (PatientFullName.IndexOf(criteria, StringComparison.InvariantCultureIgnoreCase) != -1)
                {
                    return true;
                }
            }
            else
            {
                // All parts of the search criteria must match a part of at least one property
                if (splitCriteria.All(namePart => ResponsibleFullName.IndexOf(namePart, StringComparison.InvariantCultureIgnoreCase) != -1))
                {
                    // A multi-word search returns from this branch, so a date typed with spaces is
                    // never tried as a date.
                    return true;
                }
                if (splitCriteria.All(namePart => PatientFullName.IndexOf(namePart, StringComparison.InvariantCultureIgnoreCase) != -1))
                {
                    return true;
                }
                return false;
            }

            DateTime dateTimeCriteria;
            // The parse uses the current culture and compares only the calendar day, so the time
            // of day on either value is ignored.
            if (DateTime.TryParse(criteria, out dateTimeCriteria))
            {
                if (DueDate != null)
                {
                    if (dateTimeCriteria.Date == DueDate.Value.Date)
                    {
                        return true;
                    }
                }
            }

            return false;
        }
    }
}
