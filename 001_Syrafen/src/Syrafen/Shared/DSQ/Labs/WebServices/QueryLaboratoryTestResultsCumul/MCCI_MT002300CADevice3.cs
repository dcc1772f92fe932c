using System;
using System.Xml.Serialization;
using System.ComponentModel;
using System.CodeDom.Compiler;
using System.Diagnostics;

namespace Syrafen.Shared.DSQ.Labs.WebServices.QueryLaboratoryTestResultsCumul
{
    [Serializable]
    [XmlType(TypeName = "MCCI_MT002300CA.Device3", Namespace = "urn:hl7-org:v3")]
    [DesignerCategory("code")]
    [GeneratedCode("System.Xml", "4.8.4084.0")]
    [DebuggerStepThrough]
    public class MCCI_MT002300CADevice3 : INotifyPropertyChanged
    {

        private CS[] realmCodeField;

        private II typeIdField;

        private II[] templateIdField;

        private II idField;

        private NullFlavor nullFlavorField;

        private bool nullFlavorFieldSpecified;

        private EntityClassDevice classCodeField;

        private bool classCodeFieldSpecified;

        private string determinerCodeField;

        public MCCI_MT002300CADevice3()
        {
            this.classCodeField = EntityClassDevice.DEV;
            this.determinerCodeField = "INSTANCE";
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
        public II id
        {
            get
            {
                return this.idField;
            }
            set
            {
                this.idField = value;
                this.RaisePropertyChanged("id");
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
        public EntityClassDevice classCode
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

        [XmlIgnore()]
        public bool classCodeSpecified
        {
            get
            {
                return this.classCodeFieldSpecified;
            }
            set
            {
                this.classCodeFieldSpecified = value;
                this.RaisePropertyChanged("classCodeSpecified");
            }
        }

        [XmlAttribute]
        public string determinerCode
        {
            get
            {
                return this.determinerCodeField;
            }
            set
            {
                this.determinerCodeField = value;
                this.RaisePropertyChanged("determinerCode");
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
