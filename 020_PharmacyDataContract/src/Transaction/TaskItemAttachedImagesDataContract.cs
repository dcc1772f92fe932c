using System;
using System.Runtime.Serialization;
using Infrastructure.DataContract;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

namespace Pharmacy.DataContract.Transaction
{

    /// <summary>
    /// Represents a task item and a set of images attached to it
    /// </summary>
	[DataContract]
	public class TaskItemAttachedImagesDataContract 
	{
		/// <summary>
		/// Validation rejects a null task item and also validates its contents through the object
		/// validator.
		/// </summary>
		[DataMember]
		[NotNullValidator(MessageTemplate = "NotNullValidator")]
        [ObjectValidator]
		public DataContractBase TaskItem { get; set; }

		/// <summary>
		/// Identifiers of the images attached to the task item.
		/// </summary>
		[DataMember]
		public Guid[] AttachedImages { get; set; }
        
		[DataMember]
        public DateTime AttachedDate { get; set; }

        /// <summary>
        /// Apply the Waiting Status if the Active task's status is now Waiting.
        /// </summary>
        [DataMember]
        public bool ApplyWaitingStatusIfStarted { get; set; }
    }
}
