/*
 * Defines the standard OK, Cancel and Accept buttons for workflow message boxes as shared static
 * instances. Each button has a fixed GUID, a lowercase key and a caption with French and English
 * text. Every use reads the same object, so the identifiers stay the same across the application.
 */
using System;

namespace Pharmacy.Common.Helper
{
    public class WorkflowMessageBoxButtonHelper
    {
        public static readonly DataContract.Workflow.WorkflowMessageBoxButtonDataContract ButtonOk = new DataContract.Workflow.WorkflowMessageBoxButtonDataContract
        {
            UniqueId = new Guid("19C7E3E1-D35F-424F-B98B-8905CF507C64"),
            Key = "ok",
            Caption = new DataContract.Common.SoftwareLanguageDictionary("Ok", "Ok")
        };

        /// <summary>
        /// The caption's first argument holds the French text and the second the English text, as
        /// in "Annuler" and "Cancel".
        /// </summary>
        public static readonly DataContract.Workflow.WorkflowMessageBoxButtonDataContract ButtonCancel = new DataContract.Workflow.WorkflowMessageBoxButtonDataContract
        {
            UniqueId = new Guid("C4A9E191-B3E8-4DD7-BED7-9A9122A9B07B"),
            Key = "cancel",
            Caption = new DataContract.Common.SoftwareLanguageDictionary("Annuler", "Cancel")
        };

        public static readonly DataContract.Workflow.WorkflowMessageBoxButtonDataContract ButtonAccept = new DataContract.Workflow.WorkflowMessageBoxButtonDataContract
        {
            UniqueId = new Guid("E6A1CD54-779F-473A-8FBA-0F628B39C128"),
            Key = "accept",
            Caption = new DataContract.Common.SoftwareLanguageDictionary("Accepter", "Accept")
        };
    }
}
