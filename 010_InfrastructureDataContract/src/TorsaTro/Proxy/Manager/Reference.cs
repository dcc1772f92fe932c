/*
 * Defines plain data contracts that DataContractSerializer maps to and from XML elements in one
 * shared contract namespace, for event messages, e-mail details, hierarchical targets, pharmacy
 * parameters, permissions and physicians. None of the classes holds logic: each property reads or
 * writes one private backing field, so a value set on an instance is exactly what gets serialized.
 * On output the serializer writes base-class members before derived ones. Within a class, members
 * without an Order come first in alphabetical order, then the others by ascending Order. Every
 * root class keeps unmatched incoming XML in ExtensionData so a read-then-write round trip keeps
 * it.
 */
namespace Infrastructure.DataContract.TorsaTro.Proxy.Manager {
    /// <summary>
    /// An event message record. Its eight unordered members keep their alphabetical element order,
    /// and the e-mail block follows them only when it is set.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="GetEventMessage", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Data")]
    public class GetEventMessage : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        /// <summary>
        /// Filled by the serializer with any incoming elements this class has no member for, and
        /// written back out on reserialization. Other code only needs to keep the instance alive to
        /// preserve them.
        /// </summary>
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        /// <summary>
        /// Nullable, so an unset value is written as an empty element marked nil rather than being
        /// left out, because EmitDefaultValue stays at its default of true here.
        /// </summary>
        private System.Nullable<Infrastructure.DataContract.TorsaTro.Proxy.Manager.eAccountType> AccountTypeField;
        
        /// <summary>
        /// A value type, so it is always written; if it is never assigned, DateTime.MinValue goes
        /// on the wire.
        /// </summary>
        private System.DateTime DateTimeField;
        
        private string MessageField;
        
        private string PatientOIDField;
        
        private string PrescriptionOIDField;
        
        private Infrastructure.DataContract.TorsaTro.Proxy.Manager.eEventMessageState StateField;
        
        private Infrastructure.DataContract.TorsaTro.Proxy.Manager.eEventMessageType TypeField;
        
        private string UserNameField;
        
        private Infrastructure.DataContract.TorsaTro.Proxy.Manager.EmailInformation EmailInformationField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        /// <summary>
        /// Plain DataMember with no Order and no IsRequired: a missing element on read just leaves
        /// the backing field at its default, null here.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<Infrastructure.DataContract.TorsaTro.Proxy.Manager.eAccountType> AccountType {
            get {
                return this.AccountTypeField;
            }
            set {
                this.AccountTypeField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime DateTime {
            get {
                return this.DateTimeField;
            }
            set {
                this.DateTimeField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Message {
            get {
                return this.MessageField;
            }
            set {
                this.MessageField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string PatientOID {
            get {
                return this.PatientOIDField;
            }
            set {
                this.PatientOIDField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string PrescriptionOID {
            get {
                return this.PrescriptionOIDField;
            }
            set {
                this.PrescriptionOIDField = value;
            }
        }
        
        /// <summary>
        /// State and Type are enum members with no Order. They serialize between PrescriptionOID
        /// and UserName because unordered members are sorted by name.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Infrastructure.DataContract.TorsaTro.Proxy.Manager.eEventMessageState State {
            get {
                return this.StateField;
            }
            set {
                this.StateField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Infrastructure.DataContract.TorsaTro.Proxy.Manager.eEventMessageType Type {
            get {
                return this.TypeField;
            }
            set {
                this.TypeField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string UserName {
            get {
                return this.UserNameField;
            }
            set {
                this.UserNameField = value;
            }
        }
        
        /// <summary>
        /// EmitDefaultValue=false drops the element entirely when this reference is null, and
        /// Order=8 puts it after all eight unordered members. For example, a message with no e-mail
        /// information produces AccountType through UserName and nothing more.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=8)]
        public Infrastructure.DataContract.TorsaTro.Proxy.Manager.EmailInformation EmailInformation {
            get {
                return this.EmailInformationField;
            }
            set {
                this.EmailInformationField = value;
            }
        }
    }
    
    /// <summary>
    /// Nested inside GetEventMessage as its EmailInformation member; it can also be used on its own
    /// because it has its own contract name and extension data.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="EmailInformation", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Data")]
    public class EmailInformation : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        /// <summary>
        /// A short, not an enum, so any 16-bit value passes through unchecked; zero is what an
        /// unset instance sends.
        /// </summary>
        private short WindowsServiceStateField;
        
        private string EmailDestinatorField;
        
        private System.Nullable<short> LanguagesField;

        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }

        /// <summary>
        /// IsRequired=true makes deserialization throw a SerializationException when this element
        /// is absent from incoming XML. With no Order it is written first, before EmailDestinator
        /// at Order 1.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public short WindowsServiceState {
            get {
                return this.WindowsServiceStateField;
            }
            set {
                this.WindowsServiceStateField = value;
            }
        }

        /// <summary>
        /// Required as well, so its element must appear in incoming XML even though its string
        /// value may still be null.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=1)]
        public string EmailDestinator {
            get {
                return this.EmailDestinatorField;
            }
            set {
                this.EmailDestinatorField = value;
            }
        }

        /// <summary>
        /// Optional and nullable. It comes last at Order 2, and an unset value is written as a nil
        /// element.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public System.Nullable<short> Languages {
            get {
                return this.LanguagesField;
            }
            set {
                this.LanguagesField = value;
            }
        }
    }
    
    /// <summary>
    /// Root of a polymorphic family. The KnownType list lets a member declared as
    /// HierarchicalTarget carry any of the six listed types, written with an xsi:type attribute
    /// naming the actual contract. A subtype left off this list fails to serialize through such a
    /// member.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="HierarchicalTarget", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Data")]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(Infrastructure.DataContract.TorsaTro.Proxy.Manager.EstablishmentBaseTarget))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(Infrastructure.DataContract.TorsaTro.Proxy.Manager.PharmacyTarget))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(Infrastructure.DataContract.TorsaTro.Proxy.Manager.EstablishmentTarget))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(Infrastructure.DataContract.TorsaTro.Proxy.Manager.ProvinceTarget))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(Infrastructure.DataContract.TorsaTro.Proxy.Manager.TenantTarget))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(Infrastructure.DataContract.TorsaTro.Proxy.Manager.RegionTarget))]
    public class HierarchicalTarget : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        /// <summary>
        /// The only data member of this class, so every listed known type that derives from it
        /// inherits this field and writes it before its own members.
        /// </summary>
        private Infrastructure.DataContract.TorsaTro.Proxy.Manager.eHierarchicalLevel LevelField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        /// <summary>
        /// Required on read. An enum backing field defaults to its zero value if the caller never
        /// sets it, and that zero value is what gets written.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Infrastructure.DataContract.TorsaTro.Proxy.Manager.eHierarchicalLevel Level {
            get {
                return this.LevelField;
            }
            set {
                this.LevelField = value;
            }
        }
    }
    
    /// <summary>
    /// Listed among HierarchicalTarget's known types. Its own two members are written after every
    /// member inherited from EstablishmentBaseTarget.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="PharmacyTarget", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Data")]
    public class PharmacyTarget : Infrastructure.DataContract.TorsaTro.Proxy.Manager.EstablishmentBaseTarget {
        
        private string ContractNumberField;
        
        private string PatientOIDField;
        
        /// <summary>
        /// Required on read, so a pharmacy target arriving without a ContractNumber element fails
        /// to deserialize. It sorts before PatientOID because both are unordered.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string ContractNumber {
            get {
                return this.ContractNumberField;
            }
            set {
                this.ContractNumberField = value;
            }
        }
        
        /// <summary>
        /// Optional: when the element is missing on read, the field stays null.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string PatientOID {
            get {
                return this.PatientOIDField;
            }
            set {
                this.PatientOIDField = value;
            }
        }
    }
    
    /// <summary>
    /// One parameter value with its metadata. Name and Value are written first, then Type,
    /// SettingType, Culture, FromDefault and Permissions by their Order values from 2 to 6.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="PharmacyParameterValue", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Data")]
    public class PharmacyParameterValue : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private Infrastructure.DataContract.TorsaTro.Proxy.Manager.eParameterProperty NameField;
        
        private string ValueField;
        
        private Infrastructure.DataContract.TorsaTro.Proxy.Manager.eParameterType TypeField;
        
        private Infrastructure.DataContract.TorsaTro.Proxy.Manager.eSettingType SettingTypeField;
        
        private Infrastructure.DataContract.TorsaTro.Proxy.Manager.CultureValues CultureField;
        
        private bool FromDefaultField;
        
        private System.Nullable<Infrastructure.DataContract.TorsaTro.Proxy.Manager.eParameterAccess> PermissionsField;

        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }

        /// <summary>
        /// Required and without an Order, so it is written alongside Value at the head of the
        /// element list, with Name first alphabetically.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Infrastructure.DataContract.TorsaTro.Proxy.Manager.eParameterProperty Name {
            get {
                return this.NameField;
            }
            set {
                this.NameField = value;
            }
        }

        /// <summary>
        /// Carried as a string whatever the parameter's kind. Interpreting it against Type is left
        /// to the consumer, since nothing here converts it.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string Value {
            get {
                return this.ValueField;
            }
            set {
                this.ValueField = value;
            }
        }

        /// <summary>
        /// Order=2 leaves no member at 1. The gap is harmless because ordering only compares
        /// values.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public Infrastructure.DataContract.TorsaTro.Proxy.Manager.eParameterType Type {
            get {
                return this.TypeField;
            }
            set {
                this.TypeField = value;
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public Infrastructure.DataContract.TorsaTro.Proxy.Manager.eSettingType SettingType {
            get {
                return this.SettingTypeField;
            }
            set {
                this.SettingTypeField = value;
            }
        }

        /// <summary>
        /// A reference to another contract type; when null it is written as a nil element because
        /// EmitDefaultValue is left at true.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public Infrastructure.DataContract.TorsaTro.Proxy.Manager.CultureValues Culture {
            get {
                return this.CultureField;
            }
            set {
                this.CultureField = value;
            }
        }

        /// <summary>
        /// A plain bool is always written. When unset it sends false, which a reader cannot tell
        /// apart from an explicit false.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        public bool FromDefault {
            get {
                return this.FromDefaultField;
            }
            set {
                this.FromDefaultField = value;
            }
        }

        /// <summary>
        /// Nullable here, unlike the non-nullable Permissions in ParameterPermission, so a
        /// parameter value can state "no permission given" as nil, while a permission entry always
        /// carries an enum value.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=6)]
        public System.Nullable<Infrastructure.DataContract.TorsaTro.Proxy.Manager.eParameterAccess> Permissions {
            get {
                return this.PermissionsField;
            }
            set {
                this.PermissionsField = value;
            }
        }
    }
    
    /// <summary>
    /// A permission entry keyed by parameter name, setting type and culture. None of its members is
    /// required, so an empty element still deserializes with default values.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="ParameterPermission", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Data")]
    public class ParameterPermission : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private Infrastructure.DataContract.TorsaTro.Proxy.Manager.eParameterProperty NameField;
        
        private Infrastructure.DataContract.TorsaTro.Proxy.Manager.eSettingType SettingTypeField;
        
        private Infrastructure.DataContract.TorsaTro.Proxy.Manager.eParameterAccess PermissionsField;
        
        private Infrastructure.DataContract.TorsaTro.Proxy.Manager.CultureValues CultureField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        /// <summary>
        /// Name and SettingType have no Order and are written first in alphabetical order.
        /// Permissions follows at Order 2 and Culture at Order 3.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Infrastructure.DataContract.TorsaTro.Proxy.Manager.eParameterProperty Name {
            get {
                return this.NameField;
            }
            set {
                this.NameField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Infrastructure.DataContract.TorsaTro.Proxy.Manager.eSettingType SettingType {
            get {
                return this.SettingTypeField;
            }
            set {
                this.SettingTypeField = value;
            }
        }
        
        /// <summary>
        /// Non-nullable, so an instance that never sets it writes the enum's zero value.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public Infrastructure.DataContract.TorsaTro.Proxy.Manager.eParameterAccess Permissions {
            get {
                return this.PermissionsField;
            }
            set {
                this.PermissionsField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public Infrastructure.DataContract.TorsaTro.Proxy.Manager.CultureValues Culture {
            get {
                return this.CultureField;
            }
            set {
                this.CultureField = value;
            }
        }
    }
    
    /// <summary>
    /// A physician record whose KnownType entry lets a Physician-typed member carry an
    /// AssignedPhysician. FirstName, LastName and PhysicianLicense must be present on read, and the
    /// rest follow at Orders 3 to 5.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="Physician", Namespace="http://schemas.datacontract.org/2004/07/MelvoNiaLib.Contracts.Data")]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(Infrastructure.DataContract.TorsaTro.Proxy.Manager.AssignedPhysician))]
    public class Physician : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private string FirstNameField;
        
        private string LastNameField;
        
        private string PhysicianLicenseField;
        
        private string OIDField;
        
        private Infrastructure.DataContract.TorsaTro.Proxy.Manager.Clinic[] ClinicsField;
        
        private System.Nullable<short> PhysicianProvincialLicensingBodyField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        /// <summary>
        /// Required, so an incoming physician missing this element throws on read. The three
        /// required names are written in alphabetical order ahead of OID.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string FirstName {
            get {
                return this.FirstNameField;
            }
            set {
                this.FirstNameField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string LastName {
            get {
                return this.LastNameField;
            }
            set {
                this.LastNameField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string PhysicianLicense {
            get {
                return this.PhysicianLicenseField;
            }
            set {
                this.PhysicianLicenseField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public string OID {
            get {
                return this.OIDField;
            }
            set {
                this.OIDField = value;
            }
        }
        
        /// <summary>
        /// An array member. A null array is written as a nil element and an empty array as an
        /// element with no children, so readers can distinguish the two.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public Infrastructure.DataContract.TorsaTro.Proxy.Manager.Clinic[] Clinics {
            get {
                return this.ClinicsField;
            }
            set {
                this.ClinicsField = value;
            }
        }
        
        /// <summary>
        /// Optional nullable short written last at Order 5; null goes out as a nil element.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        public System.Nullable<short> PhysicianProvincialLicensingBody {
            get {
                return this.PhysicianProvincialLicensingBodyField;
            }
            set {
                this.PhysicianProvincialLicensingBodyField = value;
            }
        }
    }
}
