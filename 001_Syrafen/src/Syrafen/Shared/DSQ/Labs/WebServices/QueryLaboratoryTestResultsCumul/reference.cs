/*
 * Maps eight message parts in the HL7 v3 namespace urn:hl7-org:v3 to classes that XmlSerializer
 * can read and write: a data entry location, a data enterer, a personal relationship and its
 * related person, an author role, an author, a responsible party and a record target. Each class
 * keeps one private field per property, and every setter stores the value and then raises
 * PropertyChanged, so subscribers hear of each assignment, including those made while
 * deserializing. Element order in the XML follows the Order numbers. The nullFlavor and
 * contextControlCode attributes are written only when their paired Specified flag is true. Classes
 * nest by reference: the data enterer and author can hold a personal relationship, which holds a
 * related person, and the author can also hold an author role.
 */
namespace Syrafen.Shared.DSQ.Labs.WebServices.QueryLaboratoryTestResultsCumul
{
    /// <summary>
    /// The attributes here repeat on every class in this namespace. XmlType supplies the dotted
    /// schema type name, which a C# identifier cannot contain, and places it in urn:hl7-org:v3.
    /// Serializable allows runtime serialization of the fields, and DebuggerStepThrough makes the
    /// debugger step over these accessors.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(TypeName = "QUQI_MT020000QC.DataEntryLocation", Namespace = "urn:hl7-org:v3")]
    public class QUQI_MT020000QCDataEntryLocation : object, System.ComponentModel.INotifyPropertyChanged
    {

        /// <summary>
        /// Each backing field is read and written only through its property, which stores any value
        /// as given, including null or an empty array, without validation.
        /// </summary>
        private CS[] realmCodeField;

        private II typeIdField;

        private II[] templateIdField;

        private COCT_MT240002CAServiceDeliveryLocation serviceDeliveryLocationField;

        /// <summary>
        /// The enum value alone cannot show that the attribute is absent, so
        /// nullFlavorFieldSpecified carries that. The flag starts false, so a new instance writes
        /// no nullFlavor attribute.
        /// </summary>
        private NullFlavor nullFlavorField;

        private bool nullFlavorFieldSpecified;

        private string typeCodeField;

        private ContextControl contextControlCodeField;

        /// <summary>
        /// Starts false even though the constructor presets contextControlCodeField, so the preset
        /// value is not written until this flag is set.
        /// </summary>
        private bool contextControlCodeFieldSpecified;

        /// <summary>
        /// Presets typeCode and contextControlCode so a new instance already carries them.
        /// XmlSerializer calls this constructor before it reads, so when the XML lacks either
        /// attribute, the preset stays in place.
        /// </summary>
        public QUQI_MT020000QCDataEntryLocation()
        {
            this.typeCodeField = "ELOC";
            // Because contextControlCodeSpecified stays false, this AP is kept in memory but left
            // out of written XML unless a caller also sets contextControlCodeSpecified to true.
            this.contextControlCodeField = ContextControl.AP;
        }

        /// <summary>
        /// Each array entry becomes its own realmCode element with no wrapper. A null array writes
        /// nothing, and on reading, all realmCode siblings are gathered into one array. Order 0
        /// places these first.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("realmCode", Order = 0)]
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

        /// <summary>
        /// Order values 0 to 3 fix the element sequence realmCode, typeId, templateId,
        /// serviceDeliveryLocation for both writing and reading. XmlSerializer requires an Order on
        /// every element member once one member has it, so a new element needs one too.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute(Order = 1)]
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

        /// <summary>
        /// Follows the same repeated-element rule as realmCode: one templateId element per array
        /// entry, written after typeId.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("templateId", Order = 2)]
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

        /// <summary>
        /// A null value omits the serviceDeliveryLocation element. The nested object is held by
        /// reference, so changes made inside it raise no PropertyChanged on this class.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute(Order = 3)]
        public COCT_MT240002CAServiceDeliveryLocation serviceDeliveryLocation
        {
            get
            {
                return this.serviceDeliveryLocationField;
            }
            set
            {
                this.serviceDeliveryLocationField = value;
                this.RaisePropertyChanged("serviceDeliveryLocation");
            }
        }

        /// <summary>
        /// Written as an attribute of this element, and only while nullFlavorSpecified is true;
        /// XmlSerializer pairs the two through the Specified suffix on the property name.
        /// </summary>
        [global::System.Xml.Serialization.XmlAttributeAttribute()]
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

        /// <summary>
        /// XmlIgnore keeps the flag itself out of the XML. Setting nullFlavor does not touch this
        /// flag, so a caller must set both to emit the attribute. When reading, XmlSerializer sets
        /// it to true if the attribute is present.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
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

        /// <summary>
        /// A string attribute with no Specified flag: it is written whenever it is not null, so the
        /// ELOC preset appears in every output unless it is replaced or set to null. Any string is
        /// accepted.
        /// </summary>
        [global::System.Xml.Serialization.XmlAttributeAttribute()]
        public string typeCode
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

        /// <summary>
        /// Like nullFlavor, this is emitted only when its Specified partner below is true.
        /// </summary>
        [global::System.Xml.Serialization.XmlAttributeAttribute()]
        public ContextControl contextControlCode
        {
            get
            {
                return this.contextControlCodeField;
            }
            set
            {
                this.contextControlCodeField = value;
                this.RaisePropertyChanged("contextControlCode");
            }
        }

        /// <summary>
        /// Pairs with contextControlCode the way nullFlavorSpecified pairs with nullFlavor. Setting
        /// this to true with the constructor preset untouched writes contextControlCode as AP.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool contextControlCodeSpecified
        {
            get
            {
                return this.contextControlCodeFieldSpecified;
            }
            set
            {
                this.contextControlCodeFieldSpecified = value;
                this.RaisePropertyChanged("contextControlCodeSpecified");
            }
        }

        /// <summary>
        /// Raised by every setter in this class, after the new value is stored, with the property
        /// name as written in code.
        /// </summary>
        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Takes the property name as a literal string, so renaming a property without changing its
        /// setter's argument leaves subscribers with a stale name. There is no equality check, so
        /// assigning the same value again still raises the event.
        /// </summary>
        protected void RaisePropertyChanged(string propertyName)
        {
            // Copying the delegate to a local before the null test means that a handler removed on
            // another thread between the test and the call cannot cause a null dereference.
            global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            // With no subscribers, the call does nothing.
            if ((propertyChanged != null))
            {
                propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    /// <summary>
    /// Follows the data entry location layout, except that its Order 3 slot is a choice among three
    /// classes held in Item and typeCode starts as ENT.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(TypeName = "QUQI_MT020000QC.DataEnterer", Namespace = "urn:hl7-org:v3")]
    public class QUQI_MT020000QCDataEnterer : object, System.ComponentModel.INotifyPropertyChanged
    {

        private CS[] realmCodeField;

        private II typeIdField;

        private II[] templateIdField;

        /// <summary>
        /// Holds whichever one of the three choice objects was read or assigned. Its runtime type,
        /// not a separate field, decides the element name on output.
        /// </summary>
        private object itemField;

        private NullFlavor nullFlavorField;

        private bool nullFlavorFieldSpecified;

        private string typeCodeField;

        private ContextControl contextControlCodeField;

        private bool contextControlCodeFieldSpecified;

        /// <summary>
        /// Uses the same presets as the data entry location constructor except typeCode, which is
        /// ENT. Again, contextControlCode AP is written only after contextControlCodeSpecified is
        /// set.
        /// </summary>
        public QUQI_MT020000QCDataEnterer()
        {
            this.typeCodeField = "ENT";
            this.contextControlCodeField = ContextControl.AP;
        }

        [global::System.Xml.Serialization.XmlElementAttribute("realmCode", Order = 0)]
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

        [global::System.Xml.Serialization.XmlElementAttribute(Order = 1)]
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

        [global::System.Xml.Serialization.XmlElementAttribute("templateId", Order = 2)]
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

        /// <summary>
        /// On writing, XmlSerializer picks the element name from Item's runtime type; for example,
        /// a COCT_MT090502CAAssignedEntity goes out as assignedEntity2. On reading, the element
        /// name picks the class to create. An object of any other type makes serialization throw,
        /// and null writes no element.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("assignedEntity1", typeof(COCT_MT090102CAAssignedEntity), Order = 3)]
        [global::System.Xml.Serialization.XmlElementAttribute("assignedEntity2", typeof(COCT_MT090502CAAssignedEntity), Order = 3)]
        [global::System.Xml.Serialization.XmlElementAttribute("personalRelationship", typeof(COCT_MT910102CAPersonalRelationship), Order = 3)]
        public object Item
        {
            get
            {
                return this.itemField;
            }
            set
            {
                this.itemField = value;
                this.RaisePropertyChanged("Item");
            }
        }

        [global::System.Xml.Serialization.XmlAttributeAttribute()]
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

        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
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

        /// <summary>
        /// The ENT preset is written unless the caller replaces it or sets it to null.
        /// </summary>
        [global::System.Xml.Serialization.XmlAttributeAttribute()]
        public string typeCode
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

        [global::System.Xml.Serialization.XmlAttributeAttribute()]
        public ContextControl contextControlCode
        {
            get
            {
                return this.contextControlCodeField;
            }
            set
            {
                this.contextControlCodeField = value;
                this.RaisePropertyChanged("contextControlCode");
            }
        }

        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool contextControlCodeSpecified
        {
            get
            {
                return this.contextControlCodeFieldSpecified;
            }
            set
            {
                this.contextControlCodeFieldSpecified = value;
                this.RaisePropertyChanged("contextControlCodeSpecified");
            }
        }

        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Uses the same delegate-copy pattern as the other classes. It is called from every setter
        /// here, Item's included, after the store.
        /// </summary>
        protected void RaisePropertyChanged(string propertyName)
        {
            global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null))
            {
                propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    /// <summary>
    /// Unlike the classes with typeCode, this one has a classCode attribute preset to PRS and no
    /// contextControlCode, so nullFlavor is its only attribute with a Specified flag.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(TypeName = "COCT_MT910102CA.PersonalRelationship", Namespace = "urn:hl7-org:v3")]
    public class COCT_MT910102CAPersonalRelationship : object, System.ComponentModel.INotifyPropertyChanged
    {

        private CS[] realmCodeField;

        private II typeIdField;

        private II[] templateIdField;

        /// <summary>
        /// id holds a single II, not an array, so one id element is written rather than a repeated
        /// list.
        /// </summary>
        private II idField;

        private CV codeField;

        private COCT_MT910102CARelatedPerson relationshipHolderField;

        private NullFlavor nullFlavorField;

        private bool nullFlavorFieldSpecified;

        private string classCodeField;

        /// <summary>
        /// Only classCode gets a default, PRS. The element members start null and are omitted from
        /// output until set.
        /// </summary>
        public COCT_MT910102CAPersonalRelationship()
        {
            this.classCodeField = "PRS";
        }

        [global::System.Xml.Serialization.XmlElementAttribute("realmCode", Order = 0)]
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

        [global::System.Xml.Serialization.XmlElementAttribute(Order = 1)]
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

        [global::System.Xml.Serialization.XmlElementAttribute("templateId", Order = 2)]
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

        [global::System.Xml.Serialization.XmlElementAttribute(Order = 3)]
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

        [global::System.Xml.Serialization.XmlElementAttribute(Order = 4)]
        public CV code
        {
            get
            {
                return this.codeField;
            }
            set
            {
                this.codeField = value;
                this.RaisePropertyChanged("code");
            }
        }

        /// <summary>
        /// Orders 3 to 5 write id, code and relationshipHolder after the three header elements.
        /// relationshipHolder nests a COCT_MT910102CARelatedPerson, and null leaves that element
        /// out.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute(Order = 5)]
        public COCT_MT910102CARelatedPerson relationshipHolder
        {
            get
            {
                return this.relationshipHolderField;
            }
            set
            {
                this.relationshipHolderField = value;
                this.RaisePropertyChanged("relationshipHolder");
            }
        }

        [global::System.Xml.Serialization.XmlAttributeAttribute()]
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

        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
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

        /// <summary>
        /// Written whenever it is not null, so PRS appears by default.
        /// </summary>
        [global::System.Xml.Serialization.XmlAttributeAttribute()]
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

        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises PropertyChanged for this object only; changes inside the nested related person
        /// are reported by that object's own event.
        /// </summary>
        protected void RaisePropertyChanged(string propertyName)
        {
            global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null))
            {
                propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    /// <summary>
    /// The type of the relationshipHolder property above. It adds a determinerCode attribute beside
    /// classCode and carries name as its only content element.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(TypeName = "COCT_MT910102CA.RelatedPerson", Namespace = "urn:hl7-org:v3")]
    public class COCT_MT910102CARelatedPerson : object, System.ComponentModel.INotifyPropertyChanged
    {

        private CS[] realmCodeField;

        private II typeIdField;

        private II[] templateIdField;

        private PN nameField;

        private NullFlavor nullFlavorField;

        private bool nullFlavorFieldSpecified;

        private string classCodeField;

        private string determinerCodeField;

        /// <summary>
        /// Presets classCode to PSN and determinerCode to INSTANCE. Both are plain strings, so both
        /// appear in every written element unless changed or nulled.
        /// </summary>
        public COCT_MT910102CARelatedPerson()
        {
            this.classCodeField = "PSN";
            this.determinerCodeField = "INSTANCE";
        }

        [global::System.Xml.Serialization.XmlElementAttribute("realmCode", Order = 0)]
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

        [global::System.Xml.Serialization.XmlElementAttribute(Order = 1)]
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

        [global::System.Xml.Serialization.XmlElementAttribute("templateId", Order = 2)]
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

        /// <summary>
        /// A single name element at Order 3, after the header elements; null omits it.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute(Order = 3)]
        public PN name
        {
            get
            {
                return this.nameField;
            }
            set
            {
                this.nameField = value;
                this.RaisePropertyChanged("name");
            }
        }

        [global::System.Xml.Serialization.XmlAttributeAttribute()]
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

        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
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

        [global::System.Xml.Serialization.XmlAttributeAttribute()]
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

        /// <summary>
        /// Has no Specified flag and no value check: any non-null string is written as is.
        /// </summary>
        [global::System.Xml.Serialization.XmlAttributeAttribute()]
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

        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Uses the same pattern as the other classes; with nobody subscribed, setting name or
        /// either code raises nothing.
        /// </summary>
        protected void RaisePropertyChanged(string propertyName)
        {
            global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null))
            {
                propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    /// <summary>
    /// The smallest class here: only the three header elements plus the nullFlavor and classCode
    /// attributes, with no content element of its own. It is one of the four choices for the
    /// author's Item.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(TypeName = "QUQI_MT020000QC.AuthorRole", Namespace = "urn:hl7-org:v3")]
    public class QUQI_MT020000QCAuthorRole : object, System.ComponentModel.INotifyPropertyChanged
    {

        private CS[] realmCodeField;

        private II typeIdField;

        private II[] templateIdField;

        private NullFlavor nullFlavorField;

        private bool nullFlavorFieldSpecified;

        private string classCodeField;

        /// <summary>
        /// classCode starts as ROL; this class has no typeCode or contextControlCode.
        /// </summary>
        public QUQI_MT020000QCAuthorRole()
        {
            this.classCodeField = "ROL";
        }

        [global::System.Xml.Serialization.XmlElementAttribute("realmCode", Order = 0)]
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

        [global::System.Xml.Serialization.XmlElementAttribute(Order = 1)]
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

        /// <summary>
        /// templateId at Order 2 is the last element this class writes.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("templateId", Order = 2)]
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

        [global::System.Xml.Serialization.XmlAttributeAttribute()]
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

        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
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

        [global::System.Xml.Serialization.XmlAttributeAttribute()]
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

        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null))
            {
                propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    /// <summary>
    /// The widest class here. After the header it writes time, modeCode and signatureText, then one
    /// choice among four classes in Item, and typeCode starts as AUT.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(TypeName = "QUQI_MT020000QC.Author", Namespace = "urn:hl7-org:v3")]
    public class QUQI_MT020000QCAuthor : object, System.ComponentModel.INotifyPropertyChanged
    {

        private CS[] realmCodeField;

        private II typeIdField;

        private II[] templateIdField;

        private TS timeField;

        private CV modeCodeField;

        private ED signatureTextField;

        /// <summary>
        /// Holds the single Order 6 choice; the Item property's attributes decide how its type
        /// selects the element name.
        /// </summary>
        private object itemField;

        private NullFlavor nullFlavorField;

        private bool nullFlavorFieldSpecified;

        private string typeCodeField;

        private ContextControl contextControlCodeField;

        private bool contextControlCodeFieldSpecified;

        /// <summary>
        /// typeCode starts as AUT and contextControlCode as AP; the latter is written only once
        /// contextControlCodeSpecified is true.
        /// </summary>
        public QUQI_MT020000QCAuthor()
        {
            this.typeCodeField = "AUT";
            this.contextControlCodeField = ContextControl.AP;
        }

        [global::System.Xml.Serialization.XmlElementAttribute("realmCode", Order = 0)]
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

        [global::System.Xml.Serialization.XmlElementAttribute(Order = 1)]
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

        [global::System.Xml.Serialization.XmlElementAttribute("templateId", Order = 2)]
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

        /// <summary>
        /// Orders 3, 4 and 5 place time, modeCode and signatureText between the header elements and
        /// the Item choice. Each is written only when it is not null.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute(Order = 3)]
        public TS time
        {
            get
            {
                return this.timeField;
            }
            set
            {
                this.timeField = value;
                this.RaisePropertyChanged("time");
            }
        }

        [global::System.Xml.Serialization.XmlElementAttribute(Order = 4)]
        public CV modeCode
        {
            get
            {
                return this.modeCodeField;
            }
            set
            {
                this.modeCodeField = value;
                this.RaisePropertyChanged("modeCode");
            }
        }

        [global::System.Xml.Serialization.XmlElementAttribute(Order = 5)]
        public ED signatureText
        {
            get
            {
                return this.signatureTextField;
            }
            set
            {
                this.signatureTextField = value;
                this.RaisePropertyChanged("signatureText");
            }
        }

        /// <summary>
        /// Extends the data enterer's three choices with authorRole1, which maps to
        /// QUQI_MT020000QCAuthorRole, so an author role instance is written as authorRole1. The
        /// four listed classes are distinct, so each runtime type maps to exactly one element name;
        /// a type outside the list makes serialization throw.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("assignedEntity1", typeof(COCT_MT090102CAAssignedEntity), Order = 6)]
        [global::System.Xml.Serialization.XmlElementAttribute("assignedEntity2", typeof(COCT_MT090502CAAssignedEntity), Order = 6)]
        [global::System.Xml.Serialization.XmlElementAttribute("authorRole1", typeof(QUQI_MT020000QCAuthorRole), Order = 6)]
        [global::System.Xml.Serialization.XmlElementAttribute("personalRelationship", typeof(COCT_MT910102CAPersonalRelationship), Order = 6)]
        public object Item
        {
            get
            {
                return this.itemField;
            }
            set
            {
                this.itemField = value;
                this.RaisePropertyChanged("Item");
            }
        }

        [global::System.Xml.Serialization.XmlAttributeAttribute()]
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

        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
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

        /// <summary>
        /// The AUT preset stays in output unless replaced; nothing here compares it with the Item
        /// choice.
        /// </summary>
        [global::System.Xml.Serialization.XmlAttributeAttribute()]
        public string typeCode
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

        [global::System.Xml.Serialization.XmlAttributeAttribute()]
        public ContextControl contextControlCode
        {
            get
            {
                return this.contextControlCodeField;
            }
            set
            {
                this.contextControlCodeField = value;
                this.RaisePropertyChanged("contextControlCode");
            }
        }

        /// <summary>
        /// The AP preset, or any other value, reaches the contextControlCode attribute only after
        /// this is true.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool contextControlCodeSpecified
        {
            get
            {
                return this.contextControlCodeFieldSpecified;
            }
            set
            {
                this.contextControlCodeFieldSpecified = value;
                this.RaisePropertyChanged("contextControlCodeSpecified");
            }
        }

        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null))
            {
                propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    /// <summary>
    /// Shaped like the data entry location class, but typeCode is preset to RESP and a single typed
    /// assignedEntity element sits at Order 3 instead of a choice.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(TypeName = "QUQI_MT020000QC.ResponsibleParty", Namespace = "urn:hl7-org:v3")]
    public class QUQI_MT020000QCResponsibleParty : object, System.ComponentModel.INotifyPropertyChanged
    {

        private CS[] realmCodeField;

        private II typeIdField;

        private II[] templateIdField;

        private COCT_MT090102CAAssignedEntity assignedEntityField;

        private NullFlavor nullFlavorField;

        private bool nullFlavorFieldSpecified;

        private string typeCodeField;

        private ContextControl contextControlCodeField;

        private bool contextControlCodeFieldSpecified;

        public QUQI_MT020000QCResponsibleParty()
        {
            // RESP here, with contextControlCode AP as in the other classes that carry typeCode.
            this.typeCodeField = "RESP";
            this.contextControlCodeField = ContextControl.AP;
        }

        [global::System.Xml.Serialization.XmlElementAttribute("realmCode", Order = 0)]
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

        [global::System.Xml.Serialization.XmlElementAttribute(Order = 1)]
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

        [global::System.Xml.Serialization.XmlElementAttribute("templateId", Order = 2)]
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

        /// <summary>
        /// Unlike the Item choices in the data enterer and author classes, this slot takes a
        /// COCT_MT090102CAAssignedEntity and is written under the property's own name,
        /// assignedEntity, not assignedEntity1.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute(Order = 3)]
        public COCT_MT090102CAAssignedEntity assignedEntity
        {
            get
            {
                return this.assignedEntityField;
            }
            set
            {
                this.assignedEntityField = value;
                this.RaisePropertyChanged("assignedEntity");
            }
        }

        [global::System.Xml.Serialization.XmlAttributeAttribute()]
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

        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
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

        [global::System.Xml.Serialization.XmlAttributeAttribute()]
        public string typeCode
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

        [global::System.Xml.Serialization.XmlAttributeAttribute()]
        public ContextControl contextControlCode
        {
            get
            {
                return this.contextControlCodeField;
            }
            set
            {
                this.contextControlCodeField = value;
                this.RaisePropertyChanged("contextControlCode");
            }
        }

        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool contextControlCodeSpecified
        {
            get
            {
                return this.contextControlCodeFieldSpecified;
            }
            set
            {
                this.contextControlCodeFieldSpecified = value;
                this.RaisePropertyChanged("contextControlCodeSpecified");
            }
        }

        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null))
            {
                propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    /// <summary>
    /// Uses the data enterer layout, but the Order 3 choice is among three patient classes and
    /// typeCode starts as RCT.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(TypeName = "QUQI_MT020000QC.RecordTarget", Namespace = "urn:hl7-org:v3")]
    public class QUQI_MT020000QCRecordTarget : object, System.ComponentModel.INotifyPropertyChanged
    {

        private CS[] realmCodeField;

        private II typeIdField;

        private II[] templateIdField;

        /// <summary>
        /// Holds one of the three patient objects, or null; its runtime type selects patient1,
        /// patient2 or patient3 on output.
        /// </summary>
        private object itemField;

        private NullFlavor nullFlavorField;

        private bool nullFlavorFieldSpecified;

        private string typeCodeField;

        private ContextControl contextControlCodeField;

        private bool contextControlCodeFieldSpecified;

        public QUQI_MT020000QCRecordTarget()
        {
            this.typeCodeField = "RCT";
            this.contextControlCodeField = ContextControl.AP;
        }

        [global::System.Xml.Serialization.XmlElementAttribute("realmCode", Order = 0)]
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

        [global::System.Xml.Serialization.XmlElementAttribute(Order = 1)]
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

        [global::System.Xml.Serialization.XmlElementAttribute("templateId", Order = 2)]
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

        /// <summary>
        /// patient1, patient2 and patient3 map to COCT_MT050202CAPatient, COCT_MT050207CAPatient
        /// and COCT_MT050201CAPatient. The suffixes do not follow the class numbers, so a
        /// COCT_MT050201CAPatient is written as patient3. Read the mapping from these attributes
        /// when adding or reordering choices.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("patient1", typeof(COCT_MT050202CAPatient), Order = 3)]
        [global::System.Xml.Serialization.XmlElementAttribute("patient2", typeof(COCT_MT050207CAPatient), Order = 3)]
        [global::System.Xml.Serialization.XmlElementAttribute("patient3", typeof(COCT_MT050201CAPatient), Order = 3)]
        public object Item
        {
            get
            {
                return this.itemField;
            }
            set
            {
                this.itemField = value;
                this.RaisePropertyChanged("Item");
            }
        }

        [global::System.Xml.Serialization.XmlAttributeAttribute()]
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

        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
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

        /// <summary>
        /// Written whenever it is not null: RCT from the constructor unless replaced.
        /// </summary>
        [global::System.Xml.Serialization.XmlAttributeAttribute()]
        public string typeCode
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

        [global::System.Xml.Serialization.XmlAttributeAttribute()]
        public ContextControl contextControlCode
        {
            get
            {
                return this.contextControlCodeField;
            }
            set
            {
                this.contextControlCodeField = value;
                this.RaisePropertyChanged("contextControlCode");
            }
        }

        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool contextControlCodeSpecified
        {
            get
            {
                return this.contextControlCodeFieldSpecified;
            }
            set
            {
                this.contextControlCodeFieldSpecified = value;
                this.RaisePropertyChanged("contextControlCodeSpecified");
            }
        }

        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The last copy of the shared notification helper; each of this class's setters, Item's
        /// included, calls it after the new value is stored.
        /// </summary>
        protected void RaisePropertyChanged(string propertyName)
        {
            global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null))
            {
                propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
