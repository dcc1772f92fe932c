using System.Linq;

namespace Pharmacy.Presentation.Container.Parameter
{
    /// <summary>
    /// Definition of Parameter Key for passing by <see cref="Microsoft.Practices.Prism.Events.Event"/>
    /// </summary>
    public static class ProfessionalParameter
    {

        /// <summary>
        /// When a new different professional service is enabled in <see cref="ListProfessionalServiceViewModel"/>,
        /// a subscription of this event is needed in
        /// <see cref="ProfessionalServiceViewModel"/> to define <see cref="ProfessionalServiceIsNewStub"/>
        /// as wizard or as form layout
        /// </summary>
        public const string ParameterNewService = "NewService";

        /// <summary>
        /// When a new different professional service is enabled in <see cref="ListProfessionalServiceViewModel"/>,
        /// to show an existing professional service form
        /// <see cref="ProfessionalServiceViewModel"/> to define <see cref="ProfessionalServiceIsNewStub"/>
        /// as wizard or as form layout
        /// </summary>
        public const string ParameterUpdateService = "UpdateService";

        /// <summary>
        /// To save a Url image in db
        /// </summary>
        public const string ParameterSaveImage = "SaveImage";

        /// <summary>
        /// To open a professional service type form from  a prescription form
        /// </summary>
        public const string ParameterSelectService = "SelectService";

        /// <summary>
        /// Unique id of the patient whose professional service is shown. The value equals the
        /// constant name, so any key with the same text reaches the same subscribers.
        /// </summary>
        public const string ParameterPatientUniqueId = "PatientUniqueId";

        /// <summary>
        /// Is professional service note launched from workflow
        /// </summary>
        public const string ParameterIsProfessionalServiceNoteWorkflow = "IsProfessionalServiceNoteWorkflow";
    }
}
