namespace Syrafen.Shared.DSQ.Labs.WebServices.QueryLaboratoryTestResultsCumul {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="POLB_MT310000CA.ParameterList", Namespace="urn:hl7-org:v3")]
    public class POLB_MT310000CAParameterList : object, System.ComponentModel.INotifyPropertyChanged {
        
        private CS[] realmCodeField;
        
        private II typeIdField;
        
        private II[] templateIdField;
        
        private POLB_MT310000CABatteryIdentifier batteryIdentifierField;
        
        private POLB_MT310000CAIncludeHistoryIndicator includeHistoryIndicatorField;
        
        private POLB_MT310000CAIncludeNullifiedIndicator includeNullifiedIndicatorField;
        
        private POLB_MT310000CAObservationAvailabilityDateTimeRange observationAvailabilityDateTimeRangeField;
        
        private POLB_MT310000CAObservationCode[] observationCodeField;
        
        private POLB_MT310000CAObservationDateTime observationDateTimeField;
        
        private POLB_MT310000CAObservationIdentifier observationIdentifierField;
        
        private POLB_MT310000CAObservationReportIdentifier observationReportIdentifierField;
        
        private POLB_MT310000CAOrderTestCode orderTestCodeField;
        
        private POLB_MT310000CAPatientDateofBirth patientDateofBirthField;
        
        private POLB_MT310000CAPatientGender patientGenderField;
        
        private POLB_MT310000CAPatientID patientIDField;
        
        private POLB_MT310000CAPatientName patientNameField;
        
        private POLB_MT310000CASpecimenCollectedDateTimeRange specimenCollectedDateTimeRangeField;
        
        private POLB_MT310000CASpecimenReceivedDateTimeRange specimenReceivedDateTimeRangeField;
        
        private NullFlavor nullFlavorField;
        
        private bool nullFlavorFieldSpecified;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("realmCode", Order=0)]
        public CS[] realmCode {
            get {
                return this.realmCodeField;
            }
            set {
                this.realmCodeField = value;
                RaisePropertyChanged("realmCode");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public II typeId {
            get {
                return this.typeIdField;
            }
            set {
                this.typeIdField = value;
                RaisePropertyChanged("typeId");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("templateId", Order=2)]
        public II[] templateId {
            get {
                return this.templateIdField;
            }
            set {
                this.templateIdField = value;
                RaisePropertyChanged("templateId");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public POLB_MT310000CABatteryIdentifier batteryIdentifier {
            get {
                return this.batteryIdentifierField;
            }
            set {
                this.batteryIdentifierField = value;
                RaisePropertyChanged("batteryIdentifier");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public POLB_MT310000CAIncludeHistoryIndicator includeHistoryIndicator {
            get {
                return this.includeHistoryIndicatorField;
            }
            set {
                this.includeHistoryIndicatorField = value;
                RaisePropertyChanged("includeHistoryIndicator");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public POLB_MT310000CAIncludeNullifiedIndicator includeNullifiedIndicator {
            get {
                return this.includeNullifiedIndicatorField;
            }
            set {
                this.includeNullifiedIndicatorField = value;
                RaisePropertyChanged("includeNullifiedIndicator");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public POLB_MT310000CAObservationAvailabilityDateTimeRange observationAvailabilityDateTimeRange {
            get {
                return this.observationAvailabilityDateTimeRangeField;
            }
            set {
                this.observationAvailabilityDateTimeRangeField = value;
                RaisePropertyChanged("observationAvailabilityDateTimeRange");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("observationCode", Order=7)]
        public POLB_MT310000CAObservationCode[] observationCode {
            get {
                return this.observationCodeField;
            }
            set {
                this.observationCodeField = value;
                RaisePropertyChanged("observationCode");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public POLB_MT310000CAObservationDateTime observationDateTime {
            get {
                return this.observationDateTimeField;
            }
            set {
                this.observationDateTimeField = value;
                RaisePropertyChanged("observationDateTime");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public POLB_MT310000CAObservationIdentifier observationIdentifier {
            get {
                return this.observationIdentifierField;
            }
            set {
                this.observationIdentifierField = value;
                RaisePropertyChanged("observationIdentifier");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=10)]
        public POLB_MT310000CAObservationReportIdentifier observationReportIdentifier {
            get {
                return this.observationReportIdentifierField;
            }
            set {
                this.observationReportIdentifierField = value;
                RaisePropertyChanged("observationReportIdentifier");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=11)]
        public POLB_MT310000CAOrderTestCode orderTestCode {
            get {
                return this.orderTestCodeField;
            }
            set {
                this.orderTestCodeField = value;
                RaisePropertyChanged("orderTestCode");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=12)]
        public POLB_MT310000CAPatientDateofBirth patientDateofBirth {
            get {
                return this.patientDateofBirthField;
            }
            set {
                this.patientDateofBirthField = value;
                RaisePropertyChanged("patientDateofBirth");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=13)]
        public POLB_MT310000CAPatientGender patientGender {
            get {
                return this.patientGenderField;
            }
            set {
                this.patientGenderField = value;
                RaisePropertyChanged("patientGender");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=14)]
        public POLB_MT310000CAPatientID patientID {
            get {
                return this.patientIDField;
            }
            set {
                this.patientIDField = value;
                RaisePropertyChanged("patientID");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=15)]
        public POLB_MT310000CAPatientName patientName {
            get {
                return this.patientNameField;
            }
            set {
                this.patientNameField = value;
                RaisePropertyChanged("patientName");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=16)]
        public POLB_MT310000CASpecimenCollectedDateTimeRange specimenCollectedDateTimeRange {
            get {
                return this.specimenCollectedDateTimeRangeField;
            }
            set {
                this.specimenCollectedDateTimeRangeField = value;
                RaisePropertyChanged("specimenCollectedDateTimeRange");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=17)]
        public POLB_MT310000CASpecimenReceivedDateTimeRange specimenReceivedDateTimeRange {
            get {
                return this.specimenReceivedDateTimeRangeField;
            }
            set {
                this.specimenReceivedDateTimeRangeField = value;
                RaisePropertyChanged("specimenReceivedDateTimeRange");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public NullFlavor nullFlavor {
            get {
                return this.nullFlavorField;
            }
            set {
                this.nullFlavorField = value;
                RaisePropertyChanged("nullFlavor");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool nullFlavorSpecified {
            get {
                return this.nullFlavorFieldSpecified;
            }
            set {
                this.nullFlavorFieldSpecified = value;
                RaisePropertyChanged("nullFlavorSpecified");
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
