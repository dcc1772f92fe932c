/*
 * A workflow consultation entry for a group transaction, identified only by the Guid it is given.
 * It takes its group name from Global.WorkflowGroupTransactionName, and its Name is always the
 * literal "Name".
 */
using System;
using Pharmacy.Presentation.Resources;

namespace Pharmacy.Presentation.ViewModel
{
    public class WorkflowGroupTransactionViewModel : WorkflowConsultationViewModel
    {
        public WorkflowGroupTransactionViewModel(Guid guid)
        {
            UniqueId = guid;
            RaisePropertyChanged(() => GroupName);
            RaisePropertyChanged(() => Name);
        }

        public string GroupName
        {
            get
            {
                return Global.WorkflowGroupTransactionName;
            }
        }

        public override string Name
        {
            get
            {
                return "Name";
            }
        }
    }
}
