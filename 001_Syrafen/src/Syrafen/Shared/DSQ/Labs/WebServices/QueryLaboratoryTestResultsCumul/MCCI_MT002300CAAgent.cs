using System;
using System.Xml.Serialization;
using System.ComponentModel;
using System.CodeDom.Compiler;
using System.Diagnostics;

namespace Syrafen.Shared.DSQ.Labs.WebServices.QueryLaboratoryTestResultsCumul
{
    [Serializable]
    [XmlType(TypeName = "MCCI_MT002300CA.Agent", Namespace = "urn:hl7-org:v3")]
    [DesignerCategory("code")]
    [GeneratedCode("System.Xml", "4.8.4084.0")]
    [DebuggerStepThrough]
    public class MCCI_MT002300CAAgent : INotifyPropertyChanged
    {

        private CS[] realmCodeField;

        private II typeIdField;

        private II[] templateIdField;

        private MCCI_MT002300CAOrganization agentOrganizationField;

        private NullFlavor nullFlavorField;

        private bool nullFlavorFieldSpecified;

        private string classCodeField;

        public MCCI_MT002300CAAgent()
        {
            this.classCodeField = "AGNT";
        }

        [XmlElement("realmCode", Order = 0)]
        public CS[] realmCode
        {
            get
            {
                return this.realmCodeField;
            }
            set
            {
                this.realmCodeField = value;
                this.RaisePropertyChanged("realmCode");
            }
        }

        [XmlElement(Order = 1)]
        public II typeId
        {
            get
            {
                return this.typeIdField;
            }
            set
            {
                this.typeIdField = value;
                this.RaisePropertyChanged("typeId");
            }
        }

        [XmlElement("templateId", Order = 2)]
        public II[] templateId
        {
            get
            {
                return this.templateIdField;
            }
            set
            {
                this.templateIdField = value;
                this.RaisePropertyChanged("templateId");
            }
        }

        [XmlElement(Order = 3)]
        public MCCI_MT002300CAOrganization agentOrganization
        {
            get
            {
                return this.agentOrganizationField;
            }
            set
            {
                this.agentOrganizationField = value;
                this.RaisePropertyChanged("agentOrganization");
            }
        }

        [XmlAttribute]
        public NullFlavor nullFlavor
        {
            get
            {
                return this.nullFlavorField;
            }
            set
            {
                this.nullFlavorField = value;
                this.RaisePropertyChanged("nullFlavor");
            }
        }

        [XmlIgnore()]
        public bool nullFlavorSpecified
        {
            get
            {
                return this.nullFlavorFieldSpecified;
            }
            set
            {
                this.nullFlavorFieldSpecified = value;
                this.RaisePropertyChanged("nullFlavorSpecified");
            }
        }

        [XmlAttribute]
        public string classCode
        {
            get
            {
                return this.classCodeField;
            }
            set
            {
                this.classCodeField = value;
                this.RaisePropertyChanged("classCode");
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null))
            {
                propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
