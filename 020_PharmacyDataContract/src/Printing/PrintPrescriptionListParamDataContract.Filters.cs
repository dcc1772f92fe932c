/*
 * Prescription list print request: filters that choose which prescriptions appear, plus preview,
 * grouping, sorting, note, language and footer options. The constructor defaults the copy count to
 * one. Clone fills a new instance through the inherited Clone(copy), then copies each member
 * declared here. It gives the additional AHFS class groups their own copies, so the result shares
 * no group objects or class lists with the original.
 */
using Infrastructure.DataContract.CDM.Enum;
using Infrastructure.DataContract;
using Pharmacy.DataContract.Prescription;
using Infrastructure.DataContract.Enum;
using System.Runtime.Serialization;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Pharmacy.DataContract.Printing
{
    public partial class PrintPrescriptionListParamDataContract : PrintingParamDataContract
    {
        /// <summary>
        /// DataContractSerializer does not run constructors, so this default of one applies only to
        /// instances created with new.
        /// </summary>
        public PrintPrescriptionListParamDataContract()
        {
            NumberOfCopies = 1;
        }

        [DataMember]
        public bool IsRxToPrintBasedOnRxSelection { get; set; }

        /// <summary>
        /// Nullable, so either date of the window can be left unset.
        /// </summary>
        [DataMember]
        public DateTime? StartDate { get; set; }

        [DataMember]
        public DateTime? EndDate { get; set; }

        [DataMember]
        public bool OnlyLastPrescriptionService { get; set; }

        [DataMember]
        public bool IncludeSignedAndVerbal { get; set; }

        [DataMember]
        public bool IncludeOtc { get; set; }

        [DataMember]
        public bool IncludeReference { get; set; }

        [DataMember]
        public bool IncludeDeferred { get; set; }

        [DataMember]
        public bool IncludeStopped { get; set; }

        [DataMember]
        public bool IncludePrn { get; set; }

        [DataMember]
        public List<AhfsClassGroupDataContract> AdditionalAhfsClassGroups { get; set; }

        [DataMember]
        public bool PrintPreview { get; set; }

        [DataMember]
        public DetailedRxListGroupingOption DetailedRxListGroupingOptionValue { get; set; }

        [DataMember]
        public DetailedRxListSortingOption DetailedRxListSortingOptionValue { get; set; }

        [DataMember]
        public string Note { get; set; }

        [DataMember]
        public EnumLanguage? LanguageOverride { get; set; }

        [DataMember]
        public bool HideFooterCustomInformations { get; set; }

        /// <summary>
        /// A null AdditionalAhfsClassGroups stays null because of the ?. operator. Plain assignment
        /// suffices for the other members, which are value types or immutable strings.
        /// </summary>
        public override object Clone()
        {
            PrintPrescriptionListParamDataContract copy = new PrintPrescriptionListParamDataContract();
            Clone(copy);

            copy.IsRxToPrintBasedOnRxSelection = IsRxToPrintBasedOnRxSelection;
            copy.StartDate = StartDate;
            copy.EndDate = EndDate;
            copy.OnlyLastPrescriptionService = OnlyLastPrescriptionService;
            copy.IncludeSignedAndVerbal = IncludeSignedAndVerbal;
            copy.IncludeOtc = IncludeOtc;
            copy.IncludeReference = IncludeReference;
            copy.IncludeDeferred = IncludeDeferred;
            copy.IncludeStopped = IncludeStopped;
            copy.IncludePrn = IncludePrn;
            // Each group is cloned separately; the as cast always succeeds because
            // AhfsClassGroupDataContract.Clone always returns that type.
            copy.AdditionalAhfsClassGroups = AdditionalAhfsClassGroups?
                .Select(i => i.Clone() as AhfsClassGroupDataContract).ToList();
            copy.PrintPreview = PrintPreview;
            copy.DetailedRxListGroupingOptionValue = DetailedRxListGroupingOptionValue;
            copy.DetailedRxListSortingOptionValue = DetailedRxListSortingOptionValue;
            copy.Note = Note;
            copy.LanguageOverride = LanguageOverride;
            copy.HideFooterCustomInformations = HideFooterCustomInformations;

            return copy;
        }
    }

    public class AhfsClassGroupDataContract : System.ICloneable
    {
        [DataMember]
        public DateTime? StartDate { get; set; }

        [DataMember]
        public DateTime? EndDate { get; set; }

        [DataMember]
        public List<string> AhfsClasses { get; set; }

        /// <summary>
        /// Fills an existing instance so the parameterless Clone can reuse it; dates copy by value
        /// and the class list is rebuilt.
        /// </summary>
        public void Clone(AhfsClassGroupDataContract copy)
        {
            copy.StartDate = StartDate;
            copy.EndDate = EndDate;
            // A new list, so editing either copy's classes leaves the other untouched; the List
            // constructor requires AhfsClasses to be non-null.
            copy.AhfsClasses = new List<string>(AhfsClasses);
        }

        public object Clone()
        {
            AhfsClassGroupDataContract copy = new AhfsClassGroupDataContract();
            Clone(copy);

            return copy;
        }
    }
}
