/*
 * Serializable pharmaceutical form record with a localized Name and Abbreviation, OralSolid and
 * IsAdminForm flags and a linked PackUnit, annotated for display, import and localized-string
 * validation. Clone first lets the inherited overload fill the new instance, then sets this type's
 * own members, cloning the Name, Abbreviation and PackUnit contracts when they are present.
 */
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Resources.CDM;
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Infrastructure.DataContract.CDM
{
    [DataContract]
    public class FormDataContract : CdmDataContractBase, ICloneable
    {
        /// <summary>
        /// Name must have localized text and is limited to 75 characters by the localized-string
        /// validators; Abbreviation below uses the same rules with a 20-character limit.
        /// </summary>
        [DataMember]
        [StandardImportField]
        [Display(ResourceType = typeof(FormDataContractRes), Name = "Name")]
        [DisplayFormat(DataFormatString = "{0:x}")]
        [Infrastructure.DataContract.Validator.LocalizedStringRequired]
        [Infrastructure.DataContract.Validator.LocalizedStringLength(75)]
        public Common.StringDataContract Name { get; set; }

        [DataMember]
        [StandardImportField]
        [Display(ResourceType = typeof(FormDataContractRes), Name = "Abbreviation")]
        [DisplayFormat(DataFormatString = "{0:x}")]
        [Infrastructure.DataContract.Validator.LocalizedStringRequired]
        [Infrastructure.DataContract.Validator.LocalizedStringLength(20)]
        public Common.StringDataContract Abbreviation { get; set; }

        [DataMember]
        [StandardImportField]
        [Display(ResourceType = typeof(FormDataContractRes), Name = "OralSolid")]
        public bool OralSolid { get; set; }
        
        /// <summary>
        /// Unlike the other members, PackUnit has no StandardImportField, so the standard import
        /// does not fill it.
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(FormDataContractRes), Name = "PackUnit")]
        public PackUnitDataContract PackUnit { get; set; }

        [DataMember]
        [StandardImportField]
        [Display(ResourceType = typeof(FormDataContractRes), Name = "IsAdminForm")]
        public bool IsAdminForm { get; set; }
        
        public object Clone()
        {
			var dataContract = new FormDataContract();
			// The inherited overload runs before the form's own members are set, so the
			// assignments below win over anything it writes to them.
			Clone(dataContract);

            // Name and Abbreviation are replaced by their own Clone results, so the copy gets
            // separate instances, and a null value stays null.
            dataContract.Name = this.Name != null ? (Common.StringDataContract)this.Name.Clone():null;
            dataContract.Abbreviation = this.Abbreviation != null ?(Common.StringDataContract)this.Abbreviation.Clone():null;
            dataContract.OralSolid = this.OralSolid;
            // PackUnit is cloned when present and left null otherwise.
            dataContract.PackUnit = this.PackUnit == null ? null :  (PackUnitDataContract)this.PackUnit.Clone();
            dataContract.IsAdminForm = IsAdminForm;

            return dataContract; 
        }
    }
}
