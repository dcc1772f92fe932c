/*
 * Contract for managing communication templates. All templates are read asynchronously through a
 * callback, while single templates are created, updated and deleted directly, and create and
 * update each return a Guid.
 */
using System;
using System.Collections.Generic;
using Pharmacy.DataContract.Patient;

namespace Pharmacy.Presentation.Module.Patient.Controllers.Interfaces {
    public interface ICommunicationTemplateController {
        void ReadAllCommunicationTemplates(Action<IEnumerable<CommunicationTemplateDataContract>> callback);
        Guid CreateCommunicationTemplate(CommunicationTemplateDataContract communicationTemplate);
        Guid UpdateCommunicationTemplate(CommunicationTemplateDataContract communicationTemplate);
        void DeleteCommunicationTemplate(CommunicationTemplateDataContract communicationTemplate);
    }
}
