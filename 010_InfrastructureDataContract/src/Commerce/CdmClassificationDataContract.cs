/*
 * Pairs a classification value with an optional type. Unlike most contracts here, it has no base
 * class.
 */
using System;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Commerce.Attributes;
using System.ComponentModel.DataAnnotations;
using Infrastructure.DataContract.Resources.Commerce;

namespace Infrastructure.DataContract.Commerce
{
    [DataContract]
    public class CdmClassificationDataContract 
    {
        [WebApi]
        [DataMember(IsRequired = false)]
        [Display(ResourceType = typeof(ClassificationDataContractRes), Name = "Type")]
        public string Type { get; set; }
        
        /// <summary>
        /// With IsRequired set, DataContractSerializer rejects a payload that lacks Value during
        /// deserialization. Type may be left out.
        /// </summary>
        [WebApi]
        [DataMember(IsRequired = true)]
        [Display(ResourceType = typeof(ClassificationDataContractRes), Name = "Value")]
        public string Value { get; set; }
        
    }
}
