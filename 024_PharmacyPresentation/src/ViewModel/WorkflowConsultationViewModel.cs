using System;

namespace Pharmacy.Presentation.ViewModel
{
    /// <summary>
    /// What a workflow is opened on (a patient, a patient group or a group), shown in the
    /// workflow list by its Name.
    /// </summary>
    public abstract class WorkflowConsultationViewModel : BaseViewModel
    {
        private Guid _uniqueId;

        /// <summary>
        /// UniqueId of the patient or group.
        /// </summary>
        public Guid UniqueId
        {
            get
            {
                return _uniqueId;
            }
            protected set
            {
                if (_uniqueId != value)
                {
                    _uniqueId = value;
                    RaisePropertyChanged(() => UniqueId);
                }
            }
        }

        public abstract string Name { get; }
    }
}
