namespace Syrafen.Shared.DSQ.Labs.WebServices.QueryLaboratoryTestReports {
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
    public enum AcknowledgementType {
        
        /// <remarks/>
        AA,
        
        /// <remarks/>
        AE,
        
        /// <remarks/>
        AR,
        
        /// <remarks/>
        CA,
        
        /// <remarks/>
        CE,
        
        /// <remarks/>
        CR,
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
}
