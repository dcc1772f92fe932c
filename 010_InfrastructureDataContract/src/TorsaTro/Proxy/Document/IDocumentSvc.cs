namespace Infrastructure.DataContract.TorsaTro.Proxy.Document
{


    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://schemas.datacontract.org/2004/07/MelvoNiaLib.Codes")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.33440")]
    [System.Flags()]
    [System.Serializable()]
    public enum eTokenStatus
    {

        Ok = 1,

        eMustConsent = 2,

        eMustChangePassword = 4,

        eMustGivePasswordReminder = 8,

        eExpired = 16,

        eTemporaryPasswordExpired = 32,

        eUnsubscribingState = 64,
    }


    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://schemas.datacontract.org/2004/07/MelvoNiaLib.Codes")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.33440")]
    [System.Flags()]
    [System.Serializable()]
    public enum ErrorCodes
    {

        eInvalidUserPassword = 1,

        eAccessDenied = 2,

        eInvalidArguments = 4,

        eSessionExpired = 8,

        eMaxSessionsReached = 16,

        eAccountLocked = 32,

        eUnknown = 64,

        eTokenExpired = 128,

        eAccountDeactivated = 256,

        eNoCounsellingSheetForDin = 512,

        eInvalidOperation = 1024,

        eCannotUnassign = 2048,
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://schemas.datacontract.org/2004/07/MelvoNiaLib.Codes")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.33440")]
    [System.Serializable()]
    public enum FileStoreFormatCode
    {

        Bmp,

        Gif,

        Jpeg,

        Png,

        Pdf,
    }
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace = "http://www.MelvoNia.com/Document/2020/04", ConfigurationName = "Infrastructure.DataContract.TorsaTro.Proxy.Document.IDocumentSvc")]
    public interface IDocumentSvc
    {

        [System.ServiceModel.OperationContractAttribute(Action = "http://www.MelvoNia.com/Document/2020/04/IDocumentSvc/AddDocument", ReplyAction = "http://www.MelvoNia.com/Document/2020/04/IDocumentSvc/AddDocumentResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Infrastructure.DataContract.TorsaTro.Proxy.Document.Error), Action = "http://www.MelvoNia.com/Document/2020/04/IDocumentSvc/AddDocumentErrorFault", Name = "Error", Namespace = "http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SimpleError))]
        AddDocumentResponse AddDocument(AddDocumentRequest request);

        [System.ServiceModel.OperationContractAttribute(Action = "http://www.MelvoNia.com/Document/2020/04/IDocumentSvc/ValidateAddDocument", ReplyAction = "http://www.MelvoNia.com/Document/2020/04/IDocumentSvc/ValidateAddDocumentResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Infrastructure.DataContract.TorsaTro.Proxy.Document.Error), Action = "http://www.MelvoNia.com/Document/2020/04/IDocumentSvc/ValidateAddDocumentErrorFault", Name = "Error", Namespace = "http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SimpleError))]
        ValidateAddDocumentResponse ValidateAddDocument(AddDocumentRequest request);

        [System.ServiceModel.OperationContractAttribute(Action = "http://www.MelvoNia.com/Document/2020/04/IDocumentSvc/ListDocument", ReplyAction = "http://www.MelvoNia.com/Document/2020/04/IDocumentSvc/ListDocumentResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Infrastructure.DataContract.TorsaTro.Proxy.Document.Error), Action = "http://www.MelvoNia.com/Document/2020/04/IDocumentSvc/ListDocumentErrorFault", Name = "Error", Namespace = "http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SimpleError))]
        ListDocumentResponse ListDocument(ListDocumentRequest request);

        [System.ServiceModel.OperationContractAttribute(Action = "http://www.MelvoNia.com/Document/2020/04/IDocumentSvc/ListDocumentCount", ReplyAction = "http://www.MelvoNia.com/Document/2020/04/IDocumentSvc/ListDocumentCountResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Infrastructure.DataContract.TorsaTro.Proxy.Document.Error), Action = "http://www.MelvoNia.com/Document/2020/04/IDocumentSvc/ListDocumentCountErrorFault", Name = "Error", Namespace = "http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SimpleError))]
        ListDocumentCountResponse ListDocumentCount(ListDocumentCountRequest request);

        [System.ServiceModel.OperationContractAttribute(Action = "http://www.MelvoNia.com/Document/2020/04/IDocumentSvc/GetDocumentByOID", ReplyAction = "http://www.MelvoNia.com/Document/2020/04/IDocumentSvc/GetDocumentByOIDResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Infrastructure.DataContract.TorsaTro.Proxy.Document.Error), Action = "http://www.MelvoNia.com/Document/2020/04/IDocumentSvc/GetDocumentByOIDErrorFault", Name = "Error", Namespace = "http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SimpleError))]
        GetDocumentByOIDResponse GetDocumentByOID(GetDocumentByOIDRequest request);

        [System.ServiceModel.OperationContractAttribute(Action = "http://www.MelvoNia.com/Document/2020/04/IDocumentSvc/DeleteDocument", ReplyAction = "http://www.MelvoNia.com/Document/2020/04/IDocumentSvc/DeleteDocumentResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Infrastructure.DataContract.TorsaTro.Proxy.Document.Error), Action = "http://www.MelvoNia.com/Document/2020/04/IDocumentSvc/DeleteDocumentErrorFault", Name = "Error", Namespace = "http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SimpleError))]
        DeleteDocumentResponse DeleteDocument(DeleteDocumentRequest request);

        [System.ServiceModel.OperationContractAttribute(Action = "http://www.MelvoNia.com/Document/2020/04/IDocumentSvc/UpdateDocument", ReplyAction = "http://www.MelvoNia.com/Document/2020/04/IDocumentSvc/UpdateDocumentResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Infrastructure.DataContract.TorsaTro.Proxy.Document.Error), Action = "http://www.MelvoNia.com/Document/2020/04/IDocumentSvc/UpdateDocumentErrorFault", Name = "Error", Namespace = "http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SimpleError))]
        UpdateDocumentResponse UpdateDocument(UpdateDocumentRequest request);

        [System.ServiceModel.OperationContractAttribute(Action = "http://www.MelvoNia.com/Document/2020/04/IDocumentSvc/GetFileTokenByFileOID", ReplyAction = "http://www.MelvoNia.com/Document/2020/04/IDocumentSvc/GetFileTokenByFileOIDResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(Infrastructure.DataContract.TorsaTro.Proxy.Document.Error), Action = "http://www.MelvoNia.com/Document/2020/04/IDocumentSvc/GetFileTokenByFileOIDErrorFault", Name = "Error", Namespace = "http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Error")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SimpleError))]
        GetFileTokenByFileOIDResponse GetFileTokenByFileOID(GetFileTokenByFileOIDRequest request);
    }
}
