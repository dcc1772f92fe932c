namespace Pharmacy.DataContract.Patient
{
    using System;
    using Infrastructure.DataContract;
    using Infrastructure.DataContract.Enum;
    using System.Runtime.Serialization;
    using FollowUpType = Pharmacy.DataContract.Patient.Enum.FollowUpType;
    using TaskItemStatus = Pharmacy.DataContract.Patient.Enum.TaskItemStatus;

    /// <summary>
    /// Task Item Exception
    /// </summary>
    [DataContractAttribute]
    public class TaskItemExceptionDataContract : DataContractBase
    {
        /// <summary>
        /// Gets or sets the Task Item unique id.
        /// </summary>
        /// <value>The Task Item unique id.</value>
        [DataMemberAttribute()]
        public Guid TaskItemUniqueId
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the Exception Date.
        /// </summary>
        /// <value>Exception Date.</value>
        [DataMemberAttribute()]
        public DateTime ExceptionDate
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the Patient unique id.
        /// </summary>
        /// <value>The Patient unique id.</value>
        [DataMemberAttribute()]
        public Guid? PatientUniqueId
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets be true is the exception is an alert.
        /// </summary>
        /// <value>is the exception a alert.</value>
        [DataMemberAttribute()]
        public bool IsAlert
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the Exception description.
        /// </summary>
        /// <value>The description.</value>
        [DataMemberAttribute()]
        public string Description
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the Exception comment.
        /// </summary>
        /// <value>The comment.</value>
        [DataMemberAttribute()]
        public string Comment
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the Exception FollowUpType.
        /// </summary>
        /// <value>The follow-up type.</value>
        [DataMemberAttribute()]
        public FollowUpType FollowUpType
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the Exception Prescription Rx Unique Id.
        /// </summary>
        /// <value>Prescription Rx Unique Id.</value>
        [DataMemberAttribute()]
        public Guid? PrescriptionRxUniqueId
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the Assign to.
        /// </summary>
        /// <value>Assign To.</value>
        [DataMemberAttribute()]
        public Guid? AssignTo
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the due date.
        /// </summary>
        /// <value>The due date.</value>
        [DataMemberAttribute()]
        public DateTime? DueDate
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the status.
        /// </summary>
        /// <value>The status.</value>
        [DataMemberAttribute()]
        public TaskItemStatus Status
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the Exception CarePlanNote Unique Id.
        /// </summary>
        /// <value>The CarePlanNote Unique Id.</value>
        [DataMemberAttribute()]
        public Guid? CarePlanNoteUniqueId { get; set; }

        /// <summary>
        /// Gets or sets the creation user unique id.
        /// </summary>
        /// <value>The creation user unique id.</value>
        [DataMemberAttribute()]
        public Guid? CreationUserUniqueId { get; set; }

        /// <summary>
        /// Gets or sets the creation date.
        /// </summary>
        /// <value>The creation date.</value>
        [DataMemberAttribute()]
        public DateTime? CreationDate { get; set; }

        /// <summary>
        /// Gets or sets the modification user unique id.
        /// </summary>
        /// <value>The modification user unique id.</value>
        [DataMemberAttribute()]
        public Guid? ModificationUserUniqueId { get; set; }

        /// <summary>
        /// Gets or sets the modification date.
        /// </summary>
        /// <value>The modification date.</value>
        [DataMemberAttribute()]
        public DateTime? ModificationDate { get; set; }

        /// <summary>
        /// Gets or sets the Deleted.
        /// </summary>
        [DataMemberAttribute()]
        public DateTime? Deleted { get; set; }

        /// <summary>
        /// Gets or sets the Exception Task clinical services unique ID
        /// </summary>
        [DataMemberAttribute()]
        public Guid? ClinicalServiceUniqueId { get; set; }
    }
}
