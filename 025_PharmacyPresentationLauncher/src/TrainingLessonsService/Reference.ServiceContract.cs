namespace Pharmacy.Presentation.Launcher.TrainingLessonsService {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9032.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/Infrastructure.DataContract.Enum")]
    public enum StandardTenantType : int {
        
        Unknown = 0,
        
        Cdm = 1,
        
        Pharmacy = 2,
        
        Banner = 3,
    }
}
namespace Pharmacy.Presentation.Launcher.TrainingLessonsService {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9032.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/Infrastructure.DataContract.Enum")]
    public enum TenantStatus : int {
        
        Closed = 0,
        
        Live = 1,
        
        Hold = 2,
        
        Converting = 3,
        
        Prepare = 4,
        
        Processing = 5,
        
        Cleanup = 6,
        
        CloseWorkflows = 7,
        
        Error = 8,
    }
}
namespace Pharmacy.Presentation.Launcher.TrainingLessonsService {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="TrainingLessonsService.ITrainingLessonsService")]
    public interface ITrainingLessonsService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITrainingLessonsService/ReadListOfWorkstations", ReplyAction="http://tempuri.org/ITrainingLessonsService/ReadListOfWorkstationsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Pharmacy.Presentation.Launcher.TrainingLessonsService.ValidationJalsavanError), Action="http://tempuri.org/ITrainingLessonsService/ReadListOfWorkstationsValidationJalsavanErrorF" +
            "ault", Name="ValidationJalsavanError", Namespace="http://schemas.datacontract.org/2004/07/Infrastructure.DataContract.Error")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Pharmacy.Presentation.Launcher.TrainingLessonsService.DataContractBase))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Pharmacy.Presentation.Launcher.TrainingLessonsService.BaseRequest))]
        Pharmacy.Presentation.Launcher.TrainingLessonsService.ReadListOfWorkstationsResponse ReadListOfWorkstations(Pharmacy.Presentation.Launcher.TrainingLessonsService.ReadListOfWorkstationsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITrainingLessonsService/ReadListOfWorkstations", ReplyAction="http://tempuri.org/ITrainingLessonsService/ReadListOfWorkstationsResponse")]
        System.Threading.Tasks.Task<Pharmacy.Presentation.Launcher.TrainingLessonsService.ReadListOfWorkstationsResponse> ReadListOfWorkstationsAsync(Pharmacy.Presentation.Launcher.TrainingLessonsService.ReadListOfWorkstationsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITrainingLessonsService/ReadAllLessons", ReplyAction="http://tempuri.org/ITrainingLessonsService/ReadAllLessonsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Pharmacy.Presentation.Launcher.TrainingLessonsService.ValidationJalsavanError), Action="http://tempuri.org/ITrainingLessonsService/ReadAllLessonsValidationJalsavanErrorFa" +
            "ult", Name="ValidationJalsavanError", Namespace="http://schemas.datacontract.org/2004/07/Infrastructure.DataContract.Error")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Pharmacy.Presentation.Launcher.TrainingLessonsService.DataContractBase))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Pharmacy.Presentation.Launcher.TrainingLessonsService.BaseRequest))]
        Pharmacy.Presentation.Launcher.TrainingLessonsService.ReadAllLessonsResponse ReadAllLessons(Pharmacy.Presentation.Launcher.TrainingLessonsService.ReadAllLessonsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITrainingLessonsService/ReadAllLessons", ReplyAction="http://tempuri.org/ITrainingLessonsService/ReadAllLessonsResponse")]
        System.Threading.Tasks.Task<Pharmacy.Presentation.Launcher.TrainingLessonsService.ReadAllLessonsResponse> ReadAllLessonsAsync(Pharmacy.Presentation.Launcher.TrainingLessonsService.ReadAllLessonsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITrainingLessonsService/ReadAllPharmacyLabs", ReplyAction="http://tempuri.org/ITrainingLessonsService/ReadAllPharmacyLabsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Pharmacy.Presentation.Launcher.TrainingLessonsService.ValidationJalsavanError), Action="http://tempuri.org/ITrainingLessonsService/ReadAllPharmacyLabsValidationJalsavanErrorF" +
            "ault", Name="ValidationJalsavanError", Namespace="http://schemas.datacontract.org/2004/07/Infrastructure.DataContract.Error")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Pharmacy.Presentation.Launcher.TrainingLessonsService.DataContractBase))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Pharmacy.Presentation.Launcher.TrainingLessonsService.BaseRequest))]
        Pharmacy.Presentation.Launcher.TrainingLessonsService.ReadAllPharmacyLabsResponse ReadAllPharmacyLabs(Pharmacy.Presentation.Launcher.TrainingLessonsService.ReadAllPharmacyLabsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITrainingLessonsService/ReadAllPharmacyLabs", ReplyAction="http://tempuri.org/ITrainingLessonsService/ReadAllPharmacyLabsResponse")]
        System.Threading.Tasks.Task<Pharmacy.Presentation.Launcher.TrainingLessonsService.ReadAllPharmacyLabsResponse> ReadAllPharmacyLabsAsync(Pharmacy.Presentation.Launcher.TrainingLessonsService.ReadAllPharmacyLabsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITrainingLessonsService/CreateLesson", ReplyAction="http://tempuri.org/ITrainingLessonsService/CreateLessonResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Pharmacy.Presentation.Launcher.TrainingLessonsService.ValidationJalsavanError), Action="http://tempuri.org/ITrainingLessonsService/CreateLessonValidationJalsavanErrorFa" +
            "ult", Name="ValidationJalsavanError", Namespace="http://schemas.datacontract.org/2004/07/Infrastructure.DataContract.Error")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Pharmacy.Presentation.Launcher.TrainingLessonsService.DataContractBase))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Pharmacy.Presentation.Launcher.TrainingLessonsService.BaseRequest))]
        Pharmacy.Presentation.Launcher.TrainingLessonsService.CreateLessonResponse CreateLesson(Pharmacy.Presentation.Launcher.TrainingLessonsService.CreateLessonRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITrainingLessonsService/CreateLesson", ReplyAction="http://tempuri.org/ITrainingLessonsService/CreateLessonResponse")]
        System.Threading.Tasks.Task<Pharmacy.Presentation.Launcher.TrainingLessonsService.CreateLessonResponse> CreateLessonAsync(Pharmacy.Presentation.Launcher.TrainingLessonsService.CreateLessonRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITrainingLessonsService/UpdateLesson", ReplyAction="http://tempuri.org/ITrainingLessonsService/UpdateLessonResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Pharmacy.Presentation.Launcher.TrainingLessonsService.ValidationJalsavanError), Action="http://tempuri.org/ITrainingLessonsService/UpdateLessonValidationJalsavanErrorFa" +
            "ult", Name="ValidationJalsavanError", Namespace="http://schemas.datacontract.org/2004/07/Infrastructure.DataContract.Error")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Pharmacy.Presentation.Launcher.TrainingLessonsService.DataContractBase))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Pharmacy.Presentation.Launcher.TrainingLessonsService.BaseRequest))]
        Pharmacy.Presentation.Launcher.TrainingLessonsService.UpdateLessonResponse UpdateLesson(Pharmacy.Presentation.Launcher.TrainingLessonsService.UpdateLessonRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITrainingLessonsService/UpdateLesson", ReplyAction="http://tempuri.org/ITrainingLessonsService/UpdateLessonResponse")]
        System.Threading.Tasks.Task<Pharmacy.Presentation.Launcher.TrainingLessonsService.UpdateLessonResponse> UpdateLessonAsync(Pharmacy.Presentation.Launcher.TrainingLessonsService.UpdateLessonRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITrainingLessonsService/DeleteLesson", ReplyAction="http://tempuri.org/ITrainingLessonsService/DeleteLessonResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Pharmacy.Presentation.Launcher.TrainingLessonsService.ValidationJalsavanError), Action="http://tempuri.org/ITrainingLessonsService/DeleteLessonValidationJalsavanErrorFa" +
            "ult", Name="ValidationJalsavanError", Namespace="http://schemas.datacontract.org/2004/07/Infrastructure.DataContract.Error")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Pharmacy.Presentation.Launcher.TrainingLessonsService.DataContractBase))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Pharmacy.Presentation.Launcher.TrainingLessonsService.BaseRequest))]
        Pharmacy.Presentation.Launcher.TrainingLessonsService.DeleteLessonResponse DeleteLesson(Pharmacy.Presentation.Launcher.TrainingLessonsService.DeleteLessonRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITrainingLessonsService/DeleteLesson", ReplyAction="http://tempuri.org/ITrainingLessonsService/DeleteLessonResponse")]
        System.Threading.Tasks.Task<Pharmacy.Presentation.Launcher.TrainingLessonsService.DeleteLessonResponse> DeleteLessonAsync(Pharmacy.Presentation.Launcher.TrainingLessonsService.DeleteLessonRequest request);
    }
}
