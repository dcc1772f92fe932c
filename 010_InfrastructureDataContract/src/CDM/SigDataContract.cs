/*
 * Defines a cloneable sig entity with a localized Code and a multi-culture DecodedText. Each
 * property carries import, display and localized validation attributes, and Clone builds a copy
 * that holds its own copies of both.
 */
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Resources.CDM;
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Validator;

namespace Infrastructure.DataContract.CDM
{
    [DataContract]
    public class SigDataContract : CdmDataContractBase, ICloneable
    {
        /// <summary>
        /// Only Code sets IsAllStringRequired on LocalizedStringRequired. Its length cap is 30,
        /// against 250 for DecodedText.
        /// </summary>
        [DataMember]
        [StandardImportField]
        [Display(ResourceType=typeof(SigDataContractRes),Name="Code")]
        [LocalizedStringRequired(IsAllStringRequired = true)]
        [LocalizedStringLength(30)]
        public StringDataContract Code { get; set; }
        [DataMember]
        [StandardImportField]
        [Display(ResourceType = typeof(SigDataContractRes), Name = "DecodedText")]
        [LocalizedStringRequired]
        [LocalizedStringLength(250)]
        public MultiCultureStringDataContract DecodedText { get; set; }

        /// <summary>
        /// Clone(sig) is called on the new instance before its own properties are set. Each
        /// non-null property then gets its own Clone() result rather than the same reference, and a
        /// null property stays null. The as casts give null if a clone returns some other type.
        /// </summary>
        public object Clone()
        {
            var sig = new SigDataContract();
            Clone(sig);
            sig.Code = Code == null ? null : Code.Clone() as StringDataContract;
            sig.DecodedText = DecodedText == null ? null : DecodedText.Clone() as MultiCultureStringDataContract;
            return sig;
        }
    }
}
