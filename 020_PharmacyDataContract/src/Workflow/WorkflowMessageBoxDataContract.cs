/*
 * Describes a message box by its name, its orientation, whether it takes input, a main and a
 * detail localized message, and its list of buttons.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Pharmacy.DataContract.Common;

namespace Pharmacy.DataContract.Workflow
{
    [DataContract]
    public class WorkflowMessageBoxDataContract
    {
        #region Properties

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public virtual bool IsHorizontallyOriented { get; set; }

        [DataMember]
        public virtual bool IsInputMessageBox { get; set; }

        [DataMember]
        public SoftwareLanguageDictionary Message { get; set; }

        [DataMember]
        public SoftwareLanguageDictionary DetailMessage { get; set; }

        [DataMember]
        public List<WorkflowMessageBoxButtonDataContract> Buttons { get; set; }

        #endregion

        #region Constructor

        /// <summary>
        /// Message and DetailMessage start as empty dictionaries, but Buttons is left null.
        /// Deserialization skips this constructor, so in that case all three come only from the
        /// payload.
        /// </summary>
        public WorkflowMessageBoxDataContract()
        {
            this.Message = new SoftwareLanguageDictionary();
            this.DetailMessage = new SoftwareLanguageDictionary();
        }

        #endregion
    }
}
