namespace Syrafen.Shared.DSQ.Usagers.WebServices.FindCandidates {

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ANYnonmixed))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(BIN))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ED))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ST))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(EN))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(PN))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CD))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CE))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CV))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CS))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(II))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(QTY))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TS))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(IVL_TS))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:hl7-org:v3")]
    public abstract partial class ANY {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CD))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CE))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CV))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CS))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(II))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(QTY))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TS))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(IVL_TS))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:hl7-org:v3")]
    public abstract partial class ANYnonmixed : ANY {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ED))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ST))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:hl7-org:v3")]
    public abstract partial class BIN : ANY {
        [System.Xml.Serialization.XmlTextAttribute()]
        public string[] Text { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ST))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:hl7-org:v3")]
    public partial class ED : BIN {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ENXP))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(enfamily))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(engiven))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ADXP))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ADStreetAddressLine))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ADCity))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ADState))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ADCountry))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ADPostalCode))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:hl7-org:v3")]
    public partial class ST : ED {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(enfamily))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(engiven))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:hl7-org:v3")]
    public partial class ENXP : ST {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string partType { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="en.family", Namespace="urn:hl7-org:v3")]
    public partial class enfamily : ENXP {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="en.given", Namespace="urn:hl7-org:v3")]
    public partial class engiven : ENXP {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(PN))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:hl7-org:v3")]
    public partial class EN : ANY {
        [System.Xml.Serialization.XmlElementAttribute("family", typeof(enfamily), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("given", typeof(engiven), Order=0)]
        public ENXP[] Items { get; set; }

        [System.Xml.Serialization.XmlTextAttribute()]
        public string[] Text { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:hl7-org:v3")]
    public partial class PN : EN {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:hl7-org:v3")]
    public partial class II : ANYnonmixed {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string root { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string extension { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool displayable { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool displayableSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public IIUse use { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool useSpecified { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TS))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(IVXB_TS))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(SXCM_TS))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(IVL_TS))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:hl7-org:v3")]
    public abstract partial class QTY : ANYnonmixed {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(IVXB_TS))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(SXCM_TS))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(IVL_TS))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:hl7-org:v3")]
    public partial class TS : QTY {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string value { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:hl7-org:v3")]
    public partial class IVXB_TS : TS {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(IVL_TS))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:hl7-org:v3")]
    public partial class SXCM_TS : TS {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:hl7-org:v3")]
    public partial class IVL_TS : SXCM_TS {
        [System.Xml.Serialization.XmlElementAttribute("low", typeof(IVXB_TS), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("high", typeof(IVXB_TS), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("center", typeof(TS), Order=0)]
        [System.Xml.Serialization.XmlChoiceIdentifierAttribute("ItemsElementName")]
        public QTY[] Items { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("ItemsElementName", Order=1)]
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public ItemsChoiceType3[] ItemsElementName { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:hl7-org:v3", IncludeInSchema=false)]
    public enum ItemsChoiceType3 {
        center,
        high,
        low,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:hl7-org:v3")]
    public enum IIUse {
        BUS,
        VER,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:hl7-org:v3")]
    public enum CommunicationFunctionType {
        RCV,
        RSP,
        SND,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CE))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CV))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CS))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:hl7-org:v3")]
    public partial class CD : ANYnonmixed {
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public ED originalText { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string code { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string codeSystem { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string displayName { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CV))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CS))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:hl7-org:v3")]
    public partial class CE : CD {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CS))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:hl7-org:v3")]
    public partial class CV : CE {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:hl7-org:v3")]
    public partial class CS : CV {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ADStreetAddressLine))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ADCity))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ADState))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ADCountry))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ADPostalCode))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:hl7-org:v3")]
    public partial class ADXP : ST {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="adxp.streetAddressLine", Namespace="urn:hl7-org:v3")]
    public partial class ADStreetAddressLine : ADXP {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="adxp.city", Namespace="urn:hl7-org:v3")]
    public partial class ADCity : ADXP {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="adxp.state", Namespace="urn:hl7-org:v3")]
    public partial class ADState : ADXP {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="adxp.country", Namespace="urn:hl7-org:v3")]
    public partial class ADCountry : ADXP {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="adxp.postalCode", Namespace="urn:hl7-org:v3")]
    public partial class ADPostalCode : ADXP {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:hl7-org:v3")]
    public partial class AD : ANY {
        [System.Xml.Serialization.XmlElementAttribute("streetAddressLine", typeof(ADStreetAddressLine), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("city", typeof(ADCity), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("state", typeof(ADState), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("country", typeof(ADCountry), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("postalCode", typeof(ADPostalCode), Order=0)]
        public ADXP[] Items { get; set; }

        [System.Xml.Serialization.XmlTextAttribute()]
        public string[] Text { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:hl7-org:v3")]
    public enum EntityClassDevice {
        DEV,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:hl7-org:v3")]
    public enum ActClassControlAct {
        CACT,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="urn:hl7-org:v3")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="urn:hl7-org:v3", IsNullable=false)]
    public partial class PRPA_IN101103CA : PRPA_IN101103CAMCCI_MT002100CAMessage {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ITSVersion { get; set; }

        public PRPA_IN101103CA() {
            this.ITSVersion = "XML_1.0";
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="PRPA_IN101103CA.MCCI_MT002100CA.Message", Namespace="urn:hl7-org:v3")]
    public partial class PRPA_IN101103CAMCCI_MT002100CAMessage {
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public II id { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public TS creationTime { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public CS responseModeCode { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public CS versionCode { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public II interactionId { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public CS processingCode { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public CS processingModeCode { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public CS acceptAckCode { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public MCCI_MT002100CAReceiver receiver { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public MCCI_MT002100CASender sender { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=10)]
        public PRPA_IN101103CAMFMI_MT700751CAControlActEvent controlActEvent { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="MCCI_MT002100CA.Receiver", Namespace="urn:hl7-org:v3")]
    public partial class MCCI_MT002100CAReceiver {
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public MCCI_MT002100CADevice2 device { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public CommunicationFunctionType typeCode { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool typeCodeSpecified { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="MCCI_MT002100CA.Device2", Namespace="urn:hl7-org:v3")]
    public partial class MCCI_MT002100CADevice2 {
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public II id { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public EntityClassDevice classCode { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool classCodeSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string determinerCode { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="MCCI_MT002100CA.Sender", Namespace="urn:hl7-org:v3")]
    public partial class MCCI_MT002100CASender {
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public MCCI_MT002100CADevice1 device { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public CommunicationFunctionType typeCode { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool typeCodeSpecified { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="MCCI_MT002100CA.Device1", Namespace="urn:hl7-org:v3")]
    public partial class MCCI_MT002100CADevice1 {
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public II id { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public ST name { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public EntityClassDevice classCode { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool classCodeSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string determinerCode { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="PRPA_IN101103CA.MFMI_MT700751CA.ControlActEvent", Namespace="urn:hl7-org:v3")]
    public partial class PRPA_IN101103CAMFMI_MT700751CAControlActEvent {
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public II id { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public CV code { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public CS statusCode { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public MFMI_MT700751CAAuthor author { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public MFMI_MT700751CALocation location { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public PRPA_IN101103CAMFMI_MT700751CAQueryByParameter queryByParameter { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ActClassControlAct classCode { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool classCodeSpecified { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string moodCode { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="MFMI_MT700751CA.Author", Namespace="urn:hl7-org:v3")]
    public partial class MFMI_MT700751CAAuthor {
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public TS time { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("assignedEntity1", typeof(COCT_MT090102CAAssignedEntity), Order=1)]
        public object Item { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="COCT_MT090102CA.AssignedEntity", Namespace="urn:hl7-org:v3")]
    public partial class COCT_MT090102CAAssignedEntity {
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public II id { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public COCT_MT090102CAPerson assignedPerson { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string classCode { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="COCT_MT090102CA.Person", Namespace="urn:hl7-org:v3")]
    public partial class COCT_MT090102CAPerson {
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public PN name { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public COCT_MT090102CAHealthCareProvider asHealthCareProvider { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="COCT_MT090102CA.HealthCareProvider", Namespace="urn:hl7-org:v3")]
    public partial class COCT_MT090102CAHealthCareProvider {
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public II id { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="MFMI_MT700751CA.Location", Namespace="urn:hl7-org:v3")]
    public partial class MFMI_MT700751CALocation {
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public COCT_MT240012CAServiceDeliveryLocation serviceDeliveryLocation { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="COCT_MT240012CA.ServiceDeliveryLocation", Namespace="urn:hl7-org:v3")]
    public partial class COCT_MT240012CAServiceDeliveryLocation {
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public II id { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public COCT_MT240012CAPlace location { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="COCT_MT240012CA.Place", Namespace="urn:hl7-org:v3")]
    public partial class COCT_MT240012CAPlace {
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public ST name { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="PRPA_IN101103CA.MFMI_MT700751CA.QueryByParameter", Namespace="urn:hl7-org:v3")]
    public partial class PRPA_IN101103CAMFMI_MT700751CAQueryByParameter {
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public II queryId { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public PRPA_MT101103CAParameterList parameterList { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="PRPA_MT101103CA.ParameterList", Namespace="urn:hl7-org:v3")]
    public partial class PRPA_MT101103CAParameterList {
        [System.Xml.Serialization.XmlElementAttribute("clientId", Order=0)]
        public PRPA_MT101103CAClientId[] clientId { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="PRPA_MT101103CA.ClientId", Namespace="urn:hl7-org:v3")]
    public partial class PRPA_MT101103CAClientId {
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public II value { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="urn:hl7-org:v3")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="urn:hl7-org:v3", IsNullable=false)]
    public partial class PRPA_IN101104CA : PRPA_IN101104CAMCCI_MT002300CAMessage {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ITSVersion { get; set; }

        public PRPA_IN101104CA() {
            this.ITSVersion = "XML_1.0";
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="PRPA_IN101104CA.MCCI_MT002300CA.Message", Namespace="urn:hl7-org:v3")]
    public partial class PRPA_IN101104CAMCCI_MT002300CAMessage {
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public II id { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public TS creationTime { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public II interactionId { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public PRPA_IN101104CAMFMI_MT700746CAControlActEvent controlActEvent { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="PRPA_IN101104CA.MFMI_MT700746CA.ControlActEvent", Namespace="urn:hl7-org:v3")]
    public partial class PRPA_IN101104CAMFMI_MT700746CAControlActEvent {
        [System.Xml.Serialization.XmlElementAttribute("subject", Order=0)]
        public PRPA_IN101104CAMFMI_MT700746CASubject2[] subject { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="PRPA_IN101104CA.MFMI_MT700746CA.Subject2", Namespace="urn:hl7-org:v3")]
    public partial class PRPA_IN101104CAMFMI_MT700746CASubject2 {
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public PRPA_IN101104CAMFMI_MT700746CARegistrationEvent registrationEvent { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="PRPA_IN101104CA.MFMI_MT700746CA.RegistrationEvent", Namespace="urn:hl7-org:v3")]
    public partial class PRPA_IN101104CAMFMI_MT700746CARegistrationEvent {
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public PRPA_IN101104CAMFMI_MT700746CASubject4 subject { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="PRPA_IN101104CA.MFMI_MT700746CA.Subject4", Namespace="urn:hl7-org:v3")]
    public partial class PRPA_IN101104CAMFMI_MT700746CASubject4 {
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public PRPA_MT101104CAIdentifiedEntity identifiedEntity { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="PRPA_MT101104CA.IdentifiedEntity", Namespace="urn:hl7-org:v3")]
    public partial class PRPA_MT101104CAIdentifiedEntity {
        [System.Xml.Serialization.XmlElementAttribute("id", Order=0)]
        public II[] id { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public PRPA_MT101104CAPerson identifiedPerson { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="PRPA_MT101104CA.Person", Namespace="urn:hl7-org:v3")]
    public partial class PRPA_MT101104CAPerson {
        [System.Xml.Serialization.XmlElementAttribute("name", Order=0)]
        public PN[] name { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public CV administrativeGenderCode { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public TS birthTime { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public TS deceasedTime { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("addr", Order=4)]
        public AD[] addr { get; set; }
    }
}
