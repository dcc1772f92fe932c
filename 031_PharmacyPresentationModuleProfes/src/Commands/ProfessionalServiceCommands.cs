/*
 * Shares process-wide Prism composite commands so that separate view models in the professional
 * service module can react to workflow events and service actions without holding references to
 * each other. Each field is one static instance, so child commands registered on it from anywhere
 * in the module run together when it executes. GatherCheckedProfessionalServicesParam is the
 * parameter object for the gather command.
 */
using Microsoft.Practices.Prism.Commands;
using Pharmacy.DataContract.ProfessionalService;
using System.Collections.Generic;

namespace Pharmacy.Presentation.Module.ProfessionalService.Commands
{
    public static class ProfessionalServiceCommands
    {
        /// <summary>
        /// A CompositeCommand's CanExecute is true only when every registered child can execute.
        /// </summary>
        public static CompositeCommand InitializeFromWorkflowContextCompositeCommand = new CompositeCommand();
        public static CompositeCommand PersistInWorkflowContextCompositeCommand = new CompositeCommand();
        public static CompositeCommand OnWorkflowCompletedCompositeCommand = new CompositeCommand();
        public static CompositeCommand OnWorkflowCanceledCompositeCommand = new CompositeCommand();
        public static CompositeCommand OnWorkflowStashedCompositeCommand = new CompositeCommand();
        public static CompositeCommand OnWorkflowActivatedCompositeCommand = new CompositeCommand();

        public static CompositeCommand InitializeFromWorkflowDataContextCompositeCommand = new CompositeCommand();

        public static CompositeCommand CreateProfessionalServiceCompositeCommand = new CompositeCommand();

        public static CompositeCommand GatherCheckedProfessionalServicesCompositeCommand = new CompositeCommand();

        public static CompositeCommand CancelSaveProfessionalServiceCompositeCommand = new CompositeCommand();
        public static CompositeCommand SaveProfessionalServiceCompositeCommand = new CompositeCommand();


        /// <summary>
        /// Only carries data. How its list and three flags are read or filled depends on the child
        /// commands registered on GatherCheckedProfessionalServicesCompositeCommand.
        /// </summary>
        public class GatherCheckedProfessionalServicesParam
        {
            public List<ProfessionalServiceDataContract> ProfessionalServices { get; set; }
            public bool IncludeOnlyChecked { get; set; }
            public bool ResetCheckedList { get; set; }
            public bool IncludedDeleted { get; set; }
        }

    }
}
