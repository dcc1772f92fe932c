using System;
using System.Xml.Serialization;
using System.ComponentModel;
using System.CodeDom.Compiler;
using System.Diagnostics;

namespace Syrafen.Shared.DSQ.Labs.WebServices.QueryLaboratoryTestResultsCumul
{
    [Serializable]
    [XmlType(TypeName = "MCCI_MT002300CA.Acknowledgement", Namespace = "urn:hl7-org:v3")]
    [DesignerCategory("code")]
    [GeneratedCode("System.Xml", "4.8.4084.0")]
    [DebuggerStepThrough]
    public class MCCI_MT002300CAAcknowledgement : INotifyPropertyChanged
    {

        private CS[] realmCodeField;

        private II typeIdField;

        private II[] templateIdField;

        private CS typeCodeField;

        private INT messageWaitingNumberField;

        private CV messageWaitingPriorityCodeField;

        private MCCI_MT002300CATargetMessage targetMessageField;

        private MCCI_MT002300CAAcknowledgementDetail[] acknowledgementDetailField;

        private NullFlavor nullFlavorField;

        private bool nullFlavorFieldSpecified;


        [XmlElement("realmCode", Order = 0)]
        public CS[] realmCode
        {
            get
            {
                return realmCodeField;
            }
            set
            {
                realmCodeField = value;
                RaisePropertyChanged("realmCode");
            }
        }

        [XmlElement(Order = 1)]
        public II typeId
        {
            get
            {
                return typeIdField;
            }
            set
            {
                typeIdField = value;
                RaisePropertyChanged("typeId");
            }
        }

        [XmlElement("templateId", Order = 2)]
        public II[] templateId
        {
            get
            {
                return templateIdField;
            }
            set
            {
                templateIdField = value;
                RaisePropertyChanged("templateId");
            }
        }

        [XmlElement(Order = 3)]
        public CS typeCode
        {
            get
            {
                return typeCodeField;
            }
            set
            {
                typeCodeField = value;
                RaisePropertyChanged("typeCode");
            }
        }

        [XmlElement(Order = 4)]
        public INT messageWaitingNumber
        {
            get
            {
                return messageWaitingNumberField;
            }
            set
            {
                messageWaitingNumberField = value;
                RaisePropertyChanged("messageWaitingNumber");
            }
        }

        [XmlElement(Order = 5)]
        public CV messageWaitingPriorityCode
        {
            get
            {
                return messageWaitingPriorityCodeField;
            }
            set
            {
                messageWaitingPriorityCodeField = value;
                RaisePropertyChanged("messageWaitingPriorityCode");
            }
        }

        [XmlElement(Order = 6)]
        public MCCI_MT002300CATargetMessage targetMessage
        {
            get
            {
                return targetMessageField;
            }
            set
            {
                targetMessageField = value;
                RaisePropertyChanged("targetMessage");
            }
        }

        [XmlElement("acknowledgementDetail", Order = 7)]
        public MCCI_MT002300CAAcknowledgementDetail[] acknowledgementDetail
        {
            get
            {
                return acknowledgementDetailField;
            }
            set
            {
                acknowledgementDetailField = value;
                RaisePropertyChanged("acknowledgementDetail");
            }
        }

        [XmlAttribute]
        public NullFlavor nullFlavor
        {
            get
            {
                return nullFlavorField;
            }
            set
            {
                nullFlavorField = value;
                RaisePropertyChanged("nullFlavor");
            }
        }

        [XmlIgnore()]
        public bool nullFlavorSpecified
        {
            get
            {
                return nullFlavorFieldSpecified;
            }
            set
            {
                nullFlavorFieldSpecified = value;
                RaisePropertyChanged("nullFlavorSpecified");
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler propertyChanged = PropertyChanged;
            if ((object)propertyChanged != null)
            {
                propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
