namespace Syrafen.Shared.DSQ.Labs.WebServices.QueryLaboratoryTestList {
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:hl7-org:v3")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.18020")]
    public enum CommunicationFunctionType {
        
        /// <remarks/>
        RCV,
        
        /// <remarks/>
        RSP,
        
        /// <remarks/>
        SND,
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:hl7-org:v3")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.18020")]
    public enum ActClassControlAct {
        
        /// <remarks/>
        CACT,
        
        /// <remarks/>
        ACTN,
        
        /// <remarks/>
        INFO,
        
        /// <remarks/>
        STC,
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:hl7-org:v3")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.18020")]
    public enum EntityClassDevice {
        
        /// <remarks/>
        DEV,
        
        /// <remarks/>
        CER,
        
        /// <remarks/>
        MODDV,
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:hl7-org:v3")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.18020")]
    public enum NullFlavor {
        
        /// <remarks/>
        NI,
        
        /// <remarks/>
        INV,
        
        /// <remarks/>
        DER,
        
        /// <remarks/>
        OTH,
        
        /// <remarks/>
        NINF,
        
        /// <remarks/>
        PINF,
        
        /// <remarks/>
        UNC,
        
        /// <remarks/>
        MSK,
        
        /// <remarks/>
        NA,
        
        /// <remarks/>
        UNK,
        
        /// <remarks/>
        ASKU,
        
        /// <remarks/>
        NAV,
        
        /// <remarks/>
        NASK,
        
        /// <remarks/>
        QS,
        
        /// <remarks/>
        TRC,
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:hl7-org:v3")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.18020")]
    public enum BinaryDataEncoding {
        
        /// <remarks/>
        B64,
        
        /// <remarks/>
        TXT,
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:hl7-org:v3")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.18020")]
    public enum ProbabilityDistributionType {
        
        /// <remarks/>
        G,
        
        /// <remarks/>
        F,
        
        /// <remarks/>
        T,
        
        /// <remarks/>
        B,
        
        /// <remarks/>
        X2,
        
        /// <remarks/>
        E,
        
        /// <remarks/>
        LN,
        
        /// <remarks/>
        N,
        
        /// <remarks/>
        U,
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:hl7-org:v3")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.18020")]
    public enum AcknowledgementDetailType {
        
        /// <remarks/>
        E,
        
        /// <remarks/>
        I,
        
        /// <remarks/>
        W,
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:hl7-org:v3")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.18020")]
    public enum ParticipationPhysicalPerformer {
        
        /// <remarks/>
        PRF,
        
        /// <remarks/>
        DIST,
        
        /// <remarks/>
        PPRF,
        
        /// <remarks/>
        SPRF,
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:hl7-org:v3")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.18020")]
    public enum ParticipationInformationRecipient {
        
        /// <remarks/>
        IRCP,
        
        /// <remarks/>
        REFB,
        
        /// <remarks/>
        REFT,
        
        /// <remarks/>
        PRCP,
        
        /// <remarks/>
        TRC,
        
        /// <remarks/>
        NOT,
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:hl7-org:v3")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.18020")]
    public enum ParticipationTargetSubject {
        
        /// <remarks/>
        SBJ,
        
        /// <remarks/>
        SPC,
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:hl7-org:v3")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.18020")]
    public enum ParticipationTargetLocation {
        
        /// <remarks/>
        LOC,
        
        /// <remarks/>
        DST,
        
        /// <remarks/>
        ELOC,
        
        /// <remarks/>
        ORG,
        
        /// <remarks/>
        RML,
        
        /// <remarks/>
        VIA,
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:hl7-org:v3")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.18020")]
    public enum ParticipationVerifier {
        
        /// <remarks/>
        VRF,
        
        /// <remarks/>
        AUTHEN,
        
        /// <remarks/>
        LA,
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:hl7-org:v3")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.18020")]
    public enum RoleClassServiceDeliveryLocation {
        
        /// <remarks/>
        SDLOC,
        
        /// <remarks/>
        DSDLOC,
        
        /// <remarks/>
        ISDLOC,
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:hl7-org:v3")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.18020")]
    public enum ActClassCareProvision {
        
        /// <remarks/>
        PCPR,
        
        /// <remarks/>
        ENC,
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:hl7-org:v3")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.18020")]
    public enum ActRelationshipMitigates {
        
        /// <remarks/>
        MITGT,
        
        /// <remarks/>
        RCVY,
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:hl7-org:v3")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.18020")]
    public enum ActRelationshipFulfills {
        
        /// <remarks/>
        FLFS,
        
        /// <remarks/>
        OCCR,
        
        /// <remarks/>
        OREF,
        
        /// <remarks/>
        SCH,
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:hl7-org:v3")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.18020")]
    public enum ActRelationshipHasComponent {
        
        /// <remarks/>
        COMP,
        
        /// <remarks/>
        ARR,
        
        /// <remarks/>
        DEP,
        
        /// <remarks/>
        CTRLV,
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:hl7-org:v3")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.18020")]
    public enum IntegrityCheckAlgorithm {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("SHA-1")]
        SHA1,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("SHA-256")]
        SHA256,
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:hl7-org:v3")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.18020")]
    public enum CompressionAlgorithm {
        
        /// <remarks/>
        Z,
        
        /// <remarks/>
        DF,
        
        /// <remarks/>
        GZ,
        
        /// <remarks/>
        ZL,
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:hl7-org:v3", IncludeInSchema=false)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.18020")]
    public enum ItemsChoiceType1 {
        
        /// <remarks/>
        center,
        
        /// <remarks/>
        high,
        
        /// <remarks/>
        low,
        
        /// <remarks/>
        width,
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:hl7-org:v3")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.18020")]
    public enum ActClassPosition {
        
        /// <remarks/>
        POS,
        
        /// <remarks/>
        POSACC,
        
        /// <remarks/>
        POSCOORD,
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:hl7-org:v3")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.18020")]
    public enum SetOperator {
        
        /// <remarks/>
        _ValueSetOperator,
        
        /// <remarks/>
        H,
        
        /// <remarks/>
        E,
        
        /// <remarks/>
        I,
        
        /// <remarks/>
        A,
        
        /// <remarks/>
        P,
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:hl7-org:v3")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.18020")]
    public enum ContextControl {
        
        /// <remarks/>
        AN,
        
        /// <remarks/>
        AP,
        
        /// <remarks/>
        ON,
        
        /// <remarks/>
        OP,
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:hl7-org:v3")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.18020")]
    public enum EntityClassContainer {
        
        /// <remarks/>
        CONT,
        
        /// <remarks/>
        HOLD,
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:hl7-org:v3", IncludeInSchema=false)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.18020")]
    public enum ItemsChoiceType3 {
        
        /// <remarks/>
        center,
        
        /// <remarks/>
        high,
        
        /// <remarks/>
        low,
        
        /// <remarks/>
        width,
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:hl7-org:v3", IncludeInSchema=false)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.18020")]
    public enum ItemsChoiceType6 {
        
        /// <remarks/>
        center,
        
        /// <remarks/>
        high,
        
        /// <remarks/>
        low,
        
        /// <remarks/>
        width,
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:hl7-org:v3")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.18020")]
    public enum ActClassProcedure {
        
        /// <remarks/>
        PROC,
        
        /// <remarks/>
        SPECCOLLECT,
        
        /// <remarks/>
        SBADM,
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:hl7-org:v3", IncludeInSchema=false)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.18020")]
    public enum ItemsChoiceType {
        
        /// <remarks/>
        center,
        
        /// <remarks/>
        high,
        
        /// <remarks/>
        low,
        
        /// <remarks/>
        width,
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:hl7-org:v3", IncludeInSchema=false)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.18020")]
    public enum ItemsChoiceType4 {
        
        /// <remarks/>
        center,
        
        /// <remarks/>
        high,
        
        /// <remarks/>
        low,
        
        /// <remarks/>
        width,
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:hl7-org:v3", IncludeInSchema=false)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.18020")]
    public enum ItemsChoiceType2 {
        
        /// <remarks/>
        center,
        
        /// <remarks/>
        high,
        
        /// <remarks/>
        low,
        
        /// <remarks/>
        width,
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:hl7-org:v3", IncludeInSchema=false)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.18020")]
    public enum ItemsChoiceType5 {
        
        /// <remarks/>
        center,
        
        /// <remarks/>
        high,
        
        /// <remarks/>
        low,
        
        /// <remarks/>
        width,
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:hl7-org:v3", IncludeInSchema=false)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.18020")]
    public enum ItemsChoiceType7 {
        
        /// <remarks/>
        center,
        
        /// <remarks/>
        high,
        
        /// <remarks/>
        low,
        
        /// <remarks/>
        width,
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:hl7-org:v3")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.18020")]
    public enum EntityClassPlace {
        
        /// <remarks/>
        PLC,
        
        /// <remarks/>
        CITY,
        
        /// <remarks/>
        COUNTRY,
        
        /// <remarks/>
        COUNTY,
        
        /// <remarks/>
        PROVINCE,
    }
    
    [System.ServiceModel.ServiceContractAttribute(Namespace="urn:hl7-org:v3", ConfigurationName="QueryLaboratoryTestList_I")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public interface QueryLaboratoryTestList_I {
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:hl7-org:v3:QueryLaboratoryTestResults", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(POLB_IN364000QCMCCI_MT002300CAMessage))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(POLB_IN354000QCMCCI_MT002100CAMessage))]
        QueryLaboratoryTestListResponse QueryLaboratoryTestList(QueryLaboratoryTestListRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:hl7-org:v3:QueryLaboratoryTestResults", ReplyAction="*")]
        System.Threading.Tasks.Task<QueryLaboratoryTestListResponse> QueryLaboratoryTestListAsync(QueryLaboratoryTestListRequest request);
    }
}
