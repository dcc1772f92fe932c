/*
 * Carries the template being edited, together with the full set of templates, into the
 * communication template editor.
 */
using System.Collections.Generic;
using Pharmacy.DataContract.Patient;

namespace Pharmacy.Presentation.Model
{
    public class CommunicationTemplateEditorAdditionalData
    {
        public CommunicationTemplateDataContract CommunicationTemplate { get; set; }
        public IEnumerable<CommunicationTemplateDataContract> AllTemplates { get; set; }
    }
}
