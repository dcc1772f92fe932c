namespace Pharmacy.Presentation.Launcher.TrainingLessonsService {
    using System;
    using System.Xml.Serialization;


    /// <summary>
    /// Client copy of the server's base data contract (XmlSerializer form of the service reference).
    /// </summary>
    [Serializable]
    [XmlInclude(typeof(CdmDataContractBase))]
    [XmlType(Namespace="http://schemas.datacontract.org/2004/07/Infrastructure.DataContract")]
    public class DataContractBase {

        public long Id { get; set; }

        public string UniqueId { get; set; }
    }

    /// <summary>
    /// Client copy of the CDM base data contract.
    /// </summary>
    [Serializable]
    [XmlInclude(typeof(WorkStationDataContract))]
    [XmlInclude(typeof(TenantDataContract))]
    [XmlType(Namespace="http://schemas.datacontract.org/2004/07/Infrastructure.DataContract.CDM")]
    public class CdmDataContractBase : DataContractBase {

        [XmlElement(IsNullable=true)]
        public DateTime? Deleted { get; set; }
    }

    /// <summary>
    /// A workstation and the tenant (pharmacy or training lesson) it belongs to.
    /// </summary>
    [Serializable]
    [XmlType(Namespace="http://schemas.datacontract.org/2004/07/Infrastructure.DataContract.CDM")]
    public class WorkStationDataContract : CdmDataContractBase {

        [XmlElement(IsNullable=true)]
        public string Address { get; set; }

        [XmlElement(IsNullable=true)]
        public string Name { get; set; }

        [XmlElement(IsNullable=true)]
        public TenantDataContract Tenant { get; set; }
    }

    /// <summary>
    /// A tenant: a pharmacy or a training lesson.
    /// </summary>
    [Serializable]
    [XmlType(Namespace="http://schemas.datacontract.org/2004/07/Infrastructure.DataContract.CDM")]
    public class TenantDataContract : CdmDataContractBase {

        [XmlElement(IsNullable=true)]
        public string Description { get; set; }

        [XmlElement(IsNullable=true)]
        public DateTime? LastStatusChange { get; set; }

        [XmlElement(IsNullable=true)]
        public string Name { get; set; }

        [XmlElement(IsNullable=true)]
        public long? ParentId { get; set; }

        [XmlElement(IsNullable=true)]
        public string PharmacyAccreditation { get; set; }

        [XmlElement(IsNullable=true)]
        public string PharmacyIndex { get; set; }

        public TenantStatus Status { get; set; }
    }

    /// <summary>
    /// Client copy of the server's base request.
    /// </summary>
    [Serializable]
    [XmlType(Namespace="http://schemas.datacontract.org/2004/07/Infrastructure.DataContract.Message")]
    public class BaseRequest {
    }

    /// <summary>
    /// Client copy of the validation results carried by a validation fault.
    /// </summary>
    [Serializable]
    [XmlType(Namespace="http://schemas.datacontract.org/2004/07/Microsoft.Practices.EnterpriseLibrary.Validation")]
    public class ValidationResults {
    }

    /// <summary>
    /// Response of ReadListOfWorkstations: the workstations.
    /// </summary>
    [Serializable]
    [XmlType(TypeName="ResponseOfArrayOfWorkStationDataContract", Namespace="http://schemas.datacontract.org/2004/07/Infrastructure.DataContract.Message")]
    public class ResponseOfArrayOfWorkStationDataContract {

        [XmlArray(IsNullable=true)]
        [XmlArrayItem(Namespace="http://schemas.datacontract.org/2004/07/Infrastructure.DataContract.CDM")]
        public WorkStationDataContract[] DataContract { get; set; }
    }
}
