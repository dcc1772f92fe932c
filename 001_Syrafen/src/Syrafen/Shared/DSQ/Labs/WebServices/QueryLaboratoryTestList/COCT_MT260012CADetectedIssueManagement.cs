namespace Syrafen.Shared.DSQ.Labs.WebServices.QueryLaboratoryTestList {
    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("svcutil", "4.0.30319.18020")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(TypeName = "COCT_MT260012CA.DetectedIssueManagement", Namespace = "urn:hl7-org:v3")]
    public class COCT_MT260012CADetectedIssueManagement {
        private CS[] realmCodeField;
        private II typeIdField;
        private II[] templateIdField;
        private CV codeField;
        private ST textField;
        private CS statusCodeField;
        private COCT_MT260012CAAuthor1 authorField;
        private NullFlavor nullFlavorField;
        private bool nullFlavorFieldSpecified;
        private string classCodeField;
        private string moodCodeField;

        public COCT_MT260012CADetectedIssueManagement() {
            this.classCodeField = "ACT";
            this.moodCodeField = "EVN";
        }

        [System.Xml.Serialization.XmlElement("realmCode", Order = 0)]
        public CS[] realmCode {
            get { return this.realmCodeField; }
            set { this.realmCodeField = value; }
        }

        [System.Xml.Serialization.XmlElement(Order = 1)]
        public II typeId {
            get { return this.typeIdField; }
            set { this.typeIdField = value; }
        }

        [System.Xml.Serialization.XmlElement("templateId", Order = 2)]
        public II[] templateId {
            get { return this.templateIdField; }
            set { this.templateIdField = value; }
        }

        [System.Xml.Serialization.XmlElement(Order = 3)]
        public CV code {
            get { return this.codeField; }
            set { this.codeField = value; }
        }

        [System.Xml.Serialization.XmlElement(Order = 4)]
        public ST text {
            get { return this.textField; }
            set { this.textField = value; }
        }

        [System.Xml.Serialization.XmlElement(Order = 5)]
        public CS statusCode {
            get { return this.statusCodeField; }
            set { this.statusCodeField = value; }
        }

        [System.Xml.Serialization.XmlElement(Order = 6)]
        public COCT_MT260012CAAuthor1 author {
            get { return this.authorField; }
            set { this.authorField = value; }
        }

        [System.Xml.Serialization.XmlAttribute]
        public NullFlavor nullFlavor {
            get { return this.nullFlavorField; }
            set { this.nullFlavorField = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool nullFlavorSpecified {
            get { return this.nullFlavorFieldSpecified; }
            set { this.nullFlavorFieldSpecified = value; }
        }

        [System.Xml.Serialization.XmlAttribute]
        public string classCode {
            get { return this.classCodeField; }
            set { this.classCodeField = value; }
        }

        [System.Xml.Serialization.XmlAttribute]
        public string moodCode {
            get { return this.moodCodeField; }
            set { this.moodCodeField = value; }
        }
    }
}
