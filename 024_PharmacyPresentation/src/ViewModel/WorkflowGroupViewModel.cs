/*
 * A workflow consultation entry built from a group data contract, which must not be null. It
 * copies the contract's UniqueId and Name, and its overridden Name returns the group name.
 */
using System;
using Pharmacy.DataContract.Group;

namespace Pharmacy.Presentation.ViewModel
{
    public class WorkflowGroupViewModel : WorkflowConsultationViewModel
    {
        private string _groupName;

        public WorkflowGroupViewModel(GroupDataContract group)
        {
            if (group == null)
            {
                throw new ArgumentNullException("group");
            }

            UniqueId = group.UniqueId;
            GroupName = group.Name;
        }

        public string GroupName
        {
            get
            {
                return _groupName;
            }
            private set
            {
                if (_groupName != value)
                {
                    _groupName = value;
                    RaisePropertyChanged(() => GroupName);
                    // Name returns GroupName, so any binding to Name must be refreshed whenever
                    // the group name changes.
                    RaisePropertyChanged(() => Name);
                }
            }
        }

        public override string Name
        {
            get
            {
                return GroupName;
            }
        }
    }
}
