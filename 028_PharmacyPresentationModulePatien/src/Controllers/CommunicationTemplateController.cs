/*
 * Gives the patient module access to communication templates through a patient service client that
 * an injected factory supplies. Reading the full list goes through a queue entry shared by every
 * instance, and the result is handed to a callback. Create, update and delete call the service
 * directly and return its answer.
 */
using System;
using System.Collections.Generic;
using Pharmacy.DataContract.Patient;
using Pharmacy.Presentation.Controller;
using Pharmacy.Presentation.Module.Patient.Controllers.Interfaces;
using Infrastructure.Proxy;

namespace Pharmacy.Presentation.Module.Patient.Controllers
{
    public class CommunicationTemplateController : ICommunicationTemplateController
    {
        #region Properties

        /// <summary>
        /// This list is static, so every instance of this controller shares it. It has one entry,
        /// at index 0, which only the callback-based read uses.
        /// </summary>
        private static readonly List<QueueableController> QueueableControllers = QueueableController.InitList("CommunicationTemplateController.ReadAllCommunicationTemplates");
        private readonly Func<IPatientServiceSimpleClient> _patientClientFactory;
        #endregion

        #region Constructors

        public CommunicationTemplateController(Func<IPatientServiceSimpleClient> patientClientFactory)
        {
            _patientClientFactory = patientClientFactory;
        }

        #endregion
    
        # region Communication template

        /// <summary>
        /// The bool argument is ignored. It exists only so the method has the one-argument shape
        /// the queue accepts, and the public overload always passes false.
        /// </summary>
        private IEnumerable<CommunicationTemplateDataContract> ReadAllCommunicationTemplates(bool unusedParam)
        {
            return _patientClientFactory().ReadAllCommunicationTemplates();
        }

        public void ReadAllCommunicationTemplates(Action<IEnumerable<CommunicationTemplateDataContract>> callback)
        {
            QueueableControllers[0].Enqueue(false, ReadAllCommunicationTemplates, callback);
        }

        /// <summary>
        /// Each call invokes the factory again to get its client, then returns the Guid the service
        /// gives back.
        /// </summary>
        public Guid CreateCommunicationTemplate(CommunicationTemplateDataContract communicationTemplate)
        {
            return _patientClientFactory().CreateCommunicationTemplate(communicationTemplate);
        }

        public Guid UpdateCommunicationTemplate(CommunicationTemplateDataContract communicationTemplate)
        {
            return _patientClientFactory().UpdateCommunicationTemplate(communicationTemplate);
        }

        public void DeleteCommunicationTemplate(CommunicationTemplateDataContract communicationTemplate)
        {
            _patientClientFactory().DeleteCommunicationTemplate(communicationTemplate);
        }

        #endregion    
    }
}
