/*
 * Keeps the toolbar in step with the active viewport view and the patient save commands. A
 * ViewActivateEvent records the view key and picks which one of five save buttons is shown. The
 * choice is exposed through Visibility properties, which raise change notifications only when a
 * flag actually changes. A separate event recomputes IsPatientToolBarActive from the CanExecute
 * state of the patient save and cancel composite commands. Both handlers are subscribed in the
 * constructor, and the view key they rely on stays null until the first activation.
 */
using Infrastructure.DataContract.Workflow;
using System;
using System.Linq.Expressions;
using System.Windows;
using static Pharmacy.Presentation.Commands.PatientCommands;
using Pharmacy.Presentation.Composite;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Container.Interface;
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.Presentation.ViewportManager;

namespace Pharmacy.Presentation.ViewModel
{

    public class ToolBarViewModel : CompositeViewModel
    {
        #region Fields
        /// <summary>
        /// Set on every view activation. It stays null before the first one, so IsInPatientView
        /// returns false until then.
        /// </summary>
        protected string CurrentViewKey;

        /// <summary>
        /// Each RefreshSaveVisibility call leaves exactly one of these five flags true. Before the
        /// first activation all are false, so every save button is Collapsed.
        /// </summary>
        private bool _isPrescriptionSaveVisible;
        private bool _isPatientSaveVisible;
        private bool _isCarePlanNoteSaveVisible;
        private bool _isProfessionalServiceSaveVisible;
        private bool _isCompliancePackPreparationSaveVisible;

        private bool _isPatientToolBarActive;
        #endregion // Fields

        #region Constructors
        public ToolBarViewModel()
        {
            // Both handlers run only when these events are published, so the toolbar shows nothing
            // until a view is activated.
            EventManager.Subscribe<ViewActivateEvent>(this.OnViewActivate);
            EventManager.Subscribe<PatientSaveCancelCanExecuteChangedEvent>(this.PatientSaveCancelCanExecuteChangedEventHandler);
        }
        #endregion // Constructors

        #region Protected methods
        /// <summary>
        /// The key is stored before the refresh. An override that skips the base call leaves both
        /// CurrentViewKey and the save buttons unchanged.
        /// </summary>
        protected virtual void OnViewActivate(ViewActivateEvent e)
        {
            this.CurrentViewKey = e.ViewKey;
            this.RefreshSaveVisibility(e);
        }

        /// <summary>
        /// Matches only the PatientRead view name; a null or empty key returns false.
        /// </summary>
        protected bool IsInPatientView()
        {
            if (!string.IsNullOrEmpty(CurrentViewKey))
            {
                return this.CurrentViewKey == ViewportViews.PatientRead.ToString();
            }
            return false;
        }

        /// <summary>
        /// The null check comes first, so with no active workflow this returns false instead of
        /// reading WorkflowType.
        /// </summary>
        protected bool IsInPatientCreationWorkflow()
        {
            return ViewModelFactory.ApplicationContext.ActiveWorkflow != null && ViewModelFactory.ApplicationContext.ActiveWorkflow.WorkflowType == WorkflowType.CreatePatient;
        }

        protected bool IsInPatientUpdateWorkflow()
        {
            return ViewModelFactory.ApplicationContext.ActiveWorkflow != null && ViewModelFactory.ApplicationContext.ActiveWorkflow.WorkflowType == WorkflowType.UpdatePatient;
        }
        #endregion // Protected methods

        #region Private methods

        /// <summary>
        /// Snapshots the five flags, sets exactly one according to the view key, then notifies only
        /// if something changed. Any key not listed, including patient views, falls to the else
        /// branch and shows the patient save button.
        /// </summary>
        private void RefreshSaveVisibility(ViewActivateEvent e)
        {
            var oldPrescriptionValue = this._isPrescriptionSaveVisible;
            var oldPatientValue = this._isPatientSaveVisible;
            var oldCarePlanNoteValue = this._isCarePlanNoteSaveVisible;
            var oldProfessionalServicesValue = this._isProfessionalServiceSaveVisible;
            var oldCompliancePackPreparationValue = this._isCompliancePackPreparationSaveVisible;

            if (e.ViewKey == ViewportViews.PrescriptionRead.ToString())
            {
                this._isPrescriptionSaveVisible = true;
                this._isPatientSaveVisible = false;
                this._isCarePlanNoteSaveVisible = false;
                this._isProfessionalServiceSaveVisible = false;
                this._isCompliancePackPreparationSaveVisible = false;
            }
            else if (e.ViewKey == ViewportViews.CarePlanNote.ToString())
            {
                this._isPrescriptionSaveVisible = false;
                this._isPatientSaveVisible = false;
                this._isCarePlanNoteSaveVisible = true;
                this._isProfessionalServiceSaveVisible = false;
                this._isCompliancePackPreparationSaveVisible = false;
            }
            else if (e.ViewKey == ViewportViews.ProfessionalServices.ToString())
            {
                this._isPrescriptionSaveVisible = false;
                this._isPatientSaveVisible = false;
                this._isCarePlanNoteSaveVisible = false;
                this._isProfessionalServiceSaveVisible = true;
                this._isCompliancePackPreparationSaveVisible = false;
            }
            else if (e.ViewKey == ViewportViews.CompliancePack.ToString())
            {
                this._isPrescriptionSaveVisible = false;
                this._isPatientSaveVisible = false;
                this._isCarePlanNoteSaveVisible = false;
                this._isProfessionalServiceSaveVisible = false;
                this._isCompliancePackPreparationSaveVisible = true;
            }
            else
            {
                this._isPrescriptionSaveVisible = false;
                this._isPatientSaveVisible = true;
                this._isCarePlanNoteSaveVisible = false;
                this._isProfessionalServiceSaveVisible = false;
                this._isCompliancePackPreparationSaveVisible = false;
            }

            // The flags change together, so any difference raises all five properties. For
            // example, moving from PrescriptionRead to CarePlanNote flips two flags and raises
            // five notifications. Activating PrescriptionRead twice in a row raises none.
            if (this._isPrescriptionSaveVisible != oldPrescriptionValue ||
                this._isPatientSaveVisible != oldPatientValue ||
                this._isCarePlanNoteSaveVisible != oldCarePlanNoteValue ||
                this._isProfessionalServiceSaveVisible != oldProfessionalServicesValue ||
                this._isCompliancePackPreparationSaveVisible != oldCompliancePackPreparationValue)
            {
                this.RaisePropertyChanged(() => this.PatientSaveVisibility);
                this.RaisePropertyChanged(() => this.PrescriptionSaveVisibility);
                this.RaisePropertyChanged(() => this.CarePlanNoteSaveVisibility);
                this.RaisePropertyChanged(() => this.ProfessionalServiceSaveVisibility);
                this.RaisePropertyChanged(() => this.CompliancePackPreparationSaveVisibility);
            }
        }

        #endregion // Private methods

        #region Observable properties

        /// <summary>
        /// Returns Collapsed rather than Hidden, so a hidden save button takes no layout space.
        /// </summary>
        public Visibility PatientSaveVisibility
        {
            get
            {
                if (!this._isPatientSaveVisible)
                {
                    return Visibility.Collapsed;
                }
                return Visibility.Visible;
            }
        }

        public Visibility PrescriptionSaveVisibility
        {
            get
            {
                if (!this._isPrescriptionSaveVisible)
                {
                    return Visibility.Collapsed;
                }
                return Visibility.Visible;
            }
        }

        public Visibility CarePlanNoteSaveVisibility
        {
            get
            {
                if (!this._isCarePlanNoteSaveVisible)
                {
                    return Visibility.Collapsed;
                }
                return Visibility.Visible;
            }
        }

        public virtual Visibility ProfessionalServiceSaveVisibility
        {
            get
            {
                if (!this._isProfessionalServiceSaveVisible)
                {
                    return Visibility.Collapsed;
                }
                return Visibility.Visible;
            }
        }

        public virtual Visibility CompliancePackPreparationSaveVisibility
        {
            get
            {
                if (!this._isCompliancePackPreparationSaveVisible)
                {
                    return Visibility.Collapsed;
                }
                return Visibility.Visible;
            }
        }

        /// <summary>
        /// The toolbar counts as active when either the save or the cancel patient composite
        /// command can execute with a null parameter.
        /// </summary>
        private void PatientSaveCancelCanExecuteChangedEventHandler(PatientSaveCancelCanExecuteChangedEvent e)
        {
            this.IsPatientToolBarActive = SavePatientCompositeCommand.CanExecute(null) || CancelSavePatientCompositeCommand.CanExecute(null);
        }

        public bool IsPatientToolBarActive
        {
            get { return this._isPatientToolBarActive; }
            set
            {
                // The equality guard means repeated events with the same result raise no
                // PropertyChanged.
                if (this._isPatientToolBarActive != value)
                {
                    this._isPatientToolBarActive = value;
                    this.RaisePropertyChanged(() => this.IsPatientToolBarActive);
                }
            }
        } 

        #endregion // Observable properties
    }
}
