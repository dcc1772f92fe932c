/*
 * Serializable data contracts for DIS exchanges: ingredients, drug documents, issues with their
 * management list, responses, and local-versus-remote patient field comparisons. DisResponse
 * carries a status, issues and issue-management data, and DisQueryResponse<T> extends it with a
 * typed result and pagination. PatientCompare keeps both values of one compared field plus a
 * Selection, and its Selection* methods hand back the chosen value as text, enum, nullable struct
 * or data contract. The Clone methods build new instances member by member; some pass
 * StringDataContract values through their own Clone, while lists and arrays are reused as
 * references.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Enum;

namespace Infrastructure.DataContract.DIS
{
    [DataContract]
    public class DisIngredient : ICloneable
    {
        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string Code { get; set; }

        [DataMember]
        public string Type { get; set; }

        [DataMember]
        public string Quantity { get; set; }

        [DataMember]
        public ObservationUnit QuantityUnit { get; set; }

        [DataMember]
        public string ExceptionCode { get; set; }

        [DataMember]
        public StringDataContract ExceptionText { get; set; }

        /// <summary>
        /// ExceptionText goes through its own Clone only when non-null; the `as` cast turns a Clone
        /// result of any other type into null instead of throwing.
        /// </summary>
        public object Clone()
        {
            return new DisIngredient
            {
                Name = Name,
                Code = Code,
                Type = Type,
                Quantity = Quantity,
                QuantityUnit = QuantityUnit,
                ExceptionCode = ExceptionCode,
                ExceptionText = ExceptionText != null ? ExceptionText.Clone() as StringDataContract : null,                
            };
        }
    }

    [DataContract]
    public class DisDrugDocument
    {
        [DataMember]
        public string VendorName { get; set; }

        [DataMember]
        public string VendorId { get; set; }

        [DataMember]
        public string VendorType { get; set; }

        [DataMember]
        public DateTime Date { get; set; }

        [DataMember]
        public string DocumentType { get; set; }

        [DataMember]
        public string Document { get; set; }

        /// <summary>
        /// DisDrugDocument does not implement ICloneable, so this method is reached only through
        /// the concrete type; its six members are strings and a DateTime, so the copy holds no
        /// shared mutable object.
        /// </summary>
        public object Clone()
        {
            return new DisDrugDocument
            {
                VendorName = VendorName,
                VendorId = VendorId,
                VendorType = VendorType,
                Date = Date,
                DocumentType = DocumentType,
                Document = Document
            };
        }
    }
    
    [DataContract]
    public class DisIssueManagementListDataContract : DataContractBase
    {
        /// <summary>
        /// Sets DisplayOnly to false and DisEventType to Unknown; IssueManagementCollection is not
        /// created here and stays null until a caller assigns a list.
        /// </summary>
        public DisIssueManagementListDataContract()
        {
            DisplayOnly = false;
            DisEventType = DisEventType.Unknown;
        }

        [DataMember]
        public Guid WorkflowInstanceId { get; set; }

        [DataMember]
        public DataContractBase IssueManagementId { get; set; }

        [DataMember]
        public bool DisplayOnly { get; set; }

        [DataMember]
        public List<DisIssueManagementDataContract> IssueManagementCollection { get; set; }

        /// <summary>
        /// If this is the main code for the current transaction this flag is set to true
        /// </summary>
        [DataMember]
        public bool IsSecondaryPhnDisplay { get; set; }

        /// <summary>
        /// PHN card shall display the secondary product when we acquire issues for a secondary product.
        /// </summary>
        [DataMember]
        public string SecondaryPhnProductDescription { get; set; }

        /// <summary>
        /// Determines whether the issue management list is printed/forwarded on paper prescription or not.
        /// </summary>
        [DataMember]
        public bool IsPrintedOnPaperPrescription { get; set; }

        /// <summary>
        /// DisEvent Type
        /// </summary>
        [DataMember]
        public DisEventType DisEventType { get; set; }
        
        /// <summary>
        /// gets or sets the unique identifier of the current patient
        /// </summary>
        [DataMember]
        public Guid? PatientUniqueId { get; set; }
    }

    [DataContract]
    public class DisResponse : DataContractBase,ICloneable
    {
        [DataMember]
        public StringDataContract Name
        {
            get;
            set;
        }

        [DataMember]
        public DisResponseStatus Status
        {
            get;
            set;
        }

        [DataMember]
        public List<DisIssue> Issues
        {
            get;
            set;
        }

        [DataMember]
        public List<DisIssue> TempIssues
        {
            get;
            set;
        }

        [DataMember]
        public DisIssueManagementListDataContract IssueManagement { get; set; }

        [DataMember]
        public StringDataContract Detail
        {
            get;
            set;
        }

        [DataMember]
        public DataContractBase IssueManagementId { get; set; }

        /// <summary>
        /// Set >0 by GetBroadcastMessage.  Use immediately.
        ///
        /// If > 0, it indicates there's more than one broadcast to pop off the queue.
        /// </summary>
        [DataMember]
        public int BroadcastMessageWaiting { get; set; }

        [DataMember]
        public DisPriorityCode BroadcastPriorityCode { get; set; }

        /// <summary>
        /// The new response reuses Name, Detail, the Issues list and IssueManagementId as
        /// references, and TempIssues and IssueManagement are not copied, so they are null on the
        /// result.
        /// </summary>
        public object Clone()
        {
            return new DisResponse
            {
                Name = Name,
                Status = Status,
                Issues = Issues,
                Detail = Detail,
                IssueManagementId = IssueManagementId,
                BroadcastMessageWaiting = BroadcastMessageWaiting,
                BroadcastPriorityCode = BroadcastPriorityCode,
            };
        }
    }

    /// <summary>
    /// Adds a typed Result, pagination information and a HasMask flag; Clone is inherited and
    /// builds a plain DisResponse, so a cloned query response carries none of these three members.
    /// </summary>
    [DataContract]
    public class DisQueryResponse<T> : DisResponse
    {
        [DataMember]
        public T Result { get; set; }

        [DataMember]
        public DisQueryPaginationInformation QueryInformation { get; set; }

        [DataMember]
        public bool HasMask { get; set; }
    }

    /// <summary>
    /// One compared field: ValueLocal and ValueRemote hold either side as object, IsDifferent is
    /// whatever the caller set, and Selection decides which value the accessor methods below
    /// return.
    /// </summary>
    [DataContract]
    public class PatientCompare
    {
        [DataMember]
        public CompareOptions CompareOptions { get; set; }
        [DataMember]
        public Object ValueLocal { get; set; }
        [DataMember]
        public Object ValueRemote { get; set; }
        [DataMember]
        public Boolean IsDifferent { get; set; }
        [DataMember]
        public CompareSelectionChoice Selection { get; set; }

        /// <summary>
        /// Returns the chosen value's ToString text, or an empty string when that value is null or
        /// Selection is neither Local nor Remote; e.g. Selection Remote with ValueRemote 42 gives
        /// "42".
        /// </summary>
        public string SelectionString()
        {
            switch (Selection)
            {
                case CompareSelectionChoice.Local:
                    if(ValueLocal != null)
                        return ValueLocal.ToString();

                    return string.Empty;

                case CompareSelectionChoice.Remote:
                    if(ValueRemote != null)
                        return ValueRemote.ToString();

                    return string.Empty;

                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Parses the chosen value's text with Enum.Parse, which accepts a member name or a numeric
        /// string, so ValueLocal "2" yields the member with value 2; a null chosen value throws on
        /// ToString.
        /// </summary>
        public T SelectionEnum<T>()
        {
            switch (Selection)
            {
                case CompareSelectionChoice.Local:
                    return (T)System.Enum.Parse(typeof(T), ValueLocal.ToString());
                case CompareSelectionChoice.Remote:
                    return (T)System.Enum.Parse(typeof(T), ValueRemote.ToString());
                default:
                    // Enum.GetValues lists members in order of their underlying values, so with no
                    // selection this returns the first of them; an enum with no members makes
                    // GetValue(0) throw.
                    var value = System.Enum.GetValues(typeof(T)).GetValue(0);
                    return (T)value;
            }
        }

        /// <summary>
        /// Unboxes the chosen value directly, so it must be null or a boxed T; an int stored where
        /// T is long throws InvalidCastException. Any other Selection gives null.
        /// </summary>
        public T? SelectionNullable<T>() where T : struct
        {
            switch (Selection)
            {
                case CompareSelectionChoice.Local:
                    return (T?)ValueLocal;
                case CompareSelectionChoice.Remote:
                    return (T?)ValueRemote;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Casts the chosen value to T, so a null value yields null and an object of an unrelated
        /// type throws InvalidCastException; any other Selection returns null.
        /// </summary>
        public T SelectionDataContract<T>() where T : DataContractBase
        {
            switch (Selection)
            {
                case CompareSelectionChoice.Local:
                    return (T)ValueLocal;
                case CompareSelectionChoice.Remote:
                    return (T)ValueRemote;
                default:
                    return null;
            }
        }
    }

    [DataContract]
    public class DisIssue : ICloneable
    {
        [DataMember]
        public Guid IssueId { get; set; }

        [DataMember]
        public string Code { get; set; }

        /// <summary>
        /// Clone copies this array reference, so a copy and its original share the same parameter
        /// array.
        /// </summary>
        [DataMember]
        public object[] TextLocalizedParameters { get; set; }

        [DataMember]
        public string Text { get; set; }

        [DataMember]
        public StringDataContract TextLocalized { get; set; }

        /// <summary>
        /// Determines if this messages is visible on the client user interface
        /// </summary>
        [DataMember]
        public bool Visible { get; set; }

        /// <summary>
        /// Determines if the Code should also be sent when performing a refill
        /// </summary>
        [DataMember]
        public bool RefineQuery { get; set; }

        /// <summary>
        /// Determines if the Code should also be blocking the pharmacist from submiting his transaction to every
        /// associated pharmacies when performing a refill, if master pharmacy possesses an override for this code,
        /// it will still be valid and still block the patient from being notified if involved pharmacies have issues
        /// </summary>
        [DataMember]
        public bool BlockNotification { get; set; }

        /// <summary>
        /// TextLocalized is cloned when present; the direct cast here throws if that Clone returns
        /// another type, unlike the `as` cast in DisIngredient.Clone.
        /// </summary>
        public object Clone()
        {
            return new DisIssue
            {
                IssueId = IssueId,
                Code = Code,
                TextLocalizedParameters = TextLocalizedParameters,
                Text = Text,
                TextLocalized = TextLocalized != null ? (StringDataContract)TextLocalized.Clone() : null,
                Visible = Visible,
                RefineQuery = RefineQuery,
                BlockNotification = BlockNotification
            };
        }
    }
}
