using System;
using System.ComponentModel.Composition;
using System.Linq;
using System.Windows.Threading;
using Infrastructure.DataContract.Workflow;
using Infrastructure.Workflow.Client;
using Infrastructure.Workflow.Client.Interface;
using Infrastructure.Workflow.Client.Interface.Printing;
using Microsoft.Practices.Prism.Events;
using Pharmacy.DataContract;
using Pharmacy.DataContract.Note;
using Pharmacy.DataContract.ProfessionalService;
using Pharmacy.Presentation.DIS;
using Pharmacy.Presentation.Module.Note.ViewModels;
using Pharmacy.Presentation.ViewportManager;
using Telerik.Windows.Controls.RichTextBoxUI;

namespace Pharmacy.Presentation.Module.Note.ContainerViewModels
{
    /// <summary>
    /// ViewModel that acts as the controller for the Note Browser
    /// </summary>
    public class NoteWorkflowViewModel : NoteViewModel
    {
        public NoteWorkflowViewModel(
            string viewModelName,
            Interface.ICreateNoteWorkflowProxy createNoteWorkflowProxy,
            Interface.IDeleteNoteWorkflowProxy deleteNoteWorkflowProxy,
            Workflow.IWorkflowMessageManager workflowMessageManager,
            Func<IViewportManager> viewportManagerFactory,
            Func<Controllers.Interfaces.INoteBrowserController> controller,
            Func<Workflow.IWorkflowClientController> workflowClientControllerFactory,
            Func<DIS.IDisDataHandler> disDataHandler,
            IPrintingWorkflowProxy printWorkflowProxy)
            : base(viewModelName, createNoteWorkflowProxy, deleteNoteWorkflowProxy, workflowMessageManager, viewportManagerFactory, controller, workflowClientControllerFactory, disDataHandler, printWorkflowProxy)
        {
        }

        #region Private Methods

        public override void DoDraft()
        {
            StartDraftCreateNoteWorkflow();
            Cancel();
            TrySelectConsultationPatient();
        }

        /// <summary>
        /// Select the active patient workflow (eg Consulatation Record)
        /// </summary>
        public override void TrySelectConsultationPatient()
        {
            // Switch back to the Patient Workflow
            var activePatientData = WorkflowClientController.CurrentMasterWorkflowDataContext;

            if (activePatientData != null)
            {
                ViewModelFactory.ApplicationContext.SetActiveWorkflowContext(new ActiveWorkflowParameters(activePatientData) { IgnoreSwitchingView = true });
            }
        }

        public override SelectCreateNoteWorkflowResult TrySelectCreateNoteWorkflow(Guid noteUniqueId)
        {
            var creatingWorkflow = FindCreateNoteWorkflowDataContext(noteUniqueId);

            if (creatingWorkflow != null)
            {
                var currentActiveWorkflow = ViewModelFactory.ApplicationContext.ActiveWorkflowContext;

                // Don't switch to the same workflow, as that is unnecessary and
                // resets the Print Document button on Print All notes page.
                if (currentActiveWorkflow == null || (currentActiveWorkflow.InstanceId != creatingWorkflow.InstanceId))
                {
                    if (!creatingWorkflow.IsOwnedByUser(ViewModelFactory.ApplicationContext.ActiveUser.UserUid))
                    {
                        return SelectCreateNoteWorkflowResult.NotOwned;
                    }

                    // Retrieve the current note workflow draft stash
                    creatingWorkflow.RetrieveStash("CreateNoteRetrieveStash");

                    // We can assume this will return a stashed note otherwise we never would
                    // have got this far as the CreateNoteWorkflow only starts when a note has
                    // been drafted.
                    object draft;
                    creatingWorkflow.TryGetRequestData("CreateNoteRetrieveStash", out draft);

                    var addNote = draft as AddNoteDataContract;

                    if (addNote != null && addNote.SourceType == Module)
                    {
                        CurrentNote = new NoteDataModel(addNote.Subject, addNote.NoteDetailData);
                        CurrentNote.SourceId = addNote.Source;
                        CurrentNote.NoteDraft = addNote; // Store this note so that we can just resubmit this when the drafted note has been submitted.

                        _currentNoteWorkflowDataContextInstanceId = addNote.WorkflowDataContextInstanceId;

                        ViewModelFactory.ApplicationContext.SetActiveWorkflowContext(new ActiveWorkflowParameters(creatingWorkflow) { IgnoreSwitchingView = true });

                        return SelectCreateNoteWorkflowResult.Success;
                    }
                }
            }

            return SelectCreateNoteWorkflowResult.NotFound;
        }

        /// <summary>
        /// When the note workflow requests new data, this is the method that handles the request.
        /// </summary>
        /// <param name="workflowDataContext">The workflow context</param>
        public override void OnInitializeCreateNoteRequest(IWorkflowDataContext workflowDataContext)
        {
            // Do not edit PS result notes, as these are read-only
            if (workflowDataContext.IsProfessionalServiceNoteWorkflow)
            {
                return;
            }

            // Retrieve the current note workflow draft stash
            // We can assume this will return a stashed note otherwise we never would have got this far as the
            // CreateNoteWorkflow only starts when a note has been drafted.
            object draft;
            workflowDataContext.TryGetRequestData("CreateNoteRetrieveStash", out draft);

            var addNote = draft as AddNoteDataContract;

            DoEditNote(addNote);
        }

        /// <summary>
        /// Edit the note right away.
        /// 
        /// Without this, on dis-registration with outstanding workflows the whole 
        /// system would lock up.
        /// 
        /// This code will fail the workflow if we bring up the note screen immediately after
        /// a dis-registration.
        /// 
        /// To fix this we simply having the note screen load in the next jobe on the message pump.
        /// The screen is active at that point but the dis-registration has cleared down the patient
        /// so the workflow will fail.
        /// </summary>
        /// <param name="note">The drafted note</param>
        protected void DoEditNote(AddNoteDataContract note)
        {
            if (note != null
                && note.SourceType == Module
                && CanViewModelHandleProfessionalService(note.ProfessionalService))
            {
                // Only edit notes that belong to the active note workflow
                var activeWorkflow = ViewModelFactory.ApplicationContext.ActiveWorkflow;

                if (activeWorkflow != null && activeWorkflow.WorkflowType == WorkflowType.CreateNote && activeWorkflow.InstanceId == note.WorkflowDataContextInstanceId)
                {
                    // Launch this screen in the next job on the dispatch thread.
                    Dispatcher.LaunchInUiThread(
                        () =>
                        {
                            // Create a new note from the draft
                            CurrentNote = new NoteDataModel(note.Subject, note.NoteDetailData);
                            CurrentNote.SourceId = note.Source;
                            CurrentNote.NoteDraft = note; // Store this note so that we can just resubmit this when the drafted note has been submitted.

                            _currentNoteWorkflowDataContextInstanceId = note.WorkflowDataContextInstanceId;

                            // Go into edit mode
                            DoEdit(true);
                        },
                        DispatcherPriority.Normal);
                }
            }
        }

        #endregion
        #region Protected Methods

        /// <summary>
        /// Gets a value indicating whether the view is active
        /// </summary>
        protected virtual bool IsViewActive
        {
            get
            {
                return true;
            }
        }

        protected virtual bool CanViewModelHandleProfessionalService(ProfessionalServiceDataContract professionalService)
        {
            return true;
        }

        #endregion

        public override bool IsDraftCommandVisible
        {
            get { return true; }
        }
    }
}
