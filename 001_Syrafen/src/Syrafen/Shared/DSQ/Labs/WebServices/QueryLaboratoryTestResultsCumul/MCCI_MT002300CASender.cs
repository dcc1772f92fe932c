using System;
using System.Xml.Serialization;
using System.ComponentModel;
using System.CodeDom.Compiler;
using System.Diagnostics;

namespace Syrafen.Shared.DSQ.Labs.WebServices.QueryLaboratoryTestResultsCumul
{
    [Serializable]
    [XmlType(TypeName = "MCCI_MT002300CA.Sender", Namespace = "urn:hl7-org:v3")]
    [DesignerCategory("code")]
    [GeneratedCode("System.Xml", "4.8.4084.0")]
    [DebuggerStepThrough]
    public class MCCI_MT002300CASender : INotifyPropertyChanged
    {

        private CS[] realmCodeField;

        private II typeIdField;

        private II[] templateIdField;

        private TEL telecomField;

        private MCCI_MT002300CADevice1 deviceField;

        private NullFlavor nullFlavorField;

        private bool nullFlavorFieldSpecified;

        private CommunicationFunctionType typeCodeField;

        private bool typeCodeFieldSpecified;

        public MCCI_MT002300CASender()
        {
            this.typeCodeField = CommunicationFunctionType.SND;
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
        public TEL telecom
        {
            get
            {
                return this.telecomField;
            }
            set
            {
                this.telecomField = value;
                this.RaisePropertyChanged("telecom");
            }
        }

        [XmlElement(Order = 4)]
        public MCCI_MT002300CADevice1 device
        {
            get
            {
                return this.deviceField;
            }
            set
            {
                this.deviceField = value;
                this.RaisePropertyChanged("device");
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
        public CommunicationFunctionType typeCode
        {
            get
            {
                return this.typeCodeField;
            }
            set
            {
                this.typeCodeField = value;
                this.RaisePropertyChanged("typeCode");
            }
        }

        [XmlIgnore()]
        public bool typeCodeSpecified
        {
            get
            {
                return this.typeCodeFieldSpecified;
            }
            set
            {
                this.typeCodeFieldSpecified = value;
                this.RaisePropertyChanged("typeCodeSpecified");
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
