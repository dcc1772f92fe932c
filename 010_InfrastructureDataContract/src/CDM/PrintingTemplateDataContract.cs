/*
 * Carries a printing template across the service boundary as a serializable data contract: name,
 * description, width, height, an optional template type, the template content and a list of XML
 * elements. Validation and import code can read its data-annotation attributes. The constructor
 * starts the element list empty. Clone builds a copy in two steps: an object initializer fills the
 * template's own properties, then the inherited Clone overload takes the new object for the
 * base-class part.
 */
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Resources.CDM;
using Infrastructure.DataContract.Validator;
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.CDM
{
    /// <summary>
    /// Printing Template Data contract
    /// </summary>
    [DataContract]
    public class PrintingTemplateDataContract : CdmDataContractBase, ICloneable
    {
        /// <summary>
        /// Gets or sets Name property
        /// </summary>
        [DataMember]
        [StandardImportField]
        [Display(ResourceType = typeof(PrintingTemplateDataContractRes), Name = "Name")]
        [System.ComponentModel.DataAnnotations.Required(ErrorMessageResourceType = typeof(PrintingTemplateDataContractRes), ErrorMessageResourceName = "NameRequired")]
        [System.ComponentModel.DataAnnotations.StringLength(40, ErrorMessageResourceType = typeof(PrintingTemplateDataContractRes), ErrorMessageResourceName = "NameLength")]
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets Description Property
        /// </summary>
        [DataMember]
        [StandardImportField]
        [Display(ResourceType = typeof(PrintingTemplateDataContractRes), Name = "Description")]
        [System.ComponentModel.DataAnnotations.Required(ErrorMessageResourceType = typeof(PrintingTemplateDataContractRes), ErrorMessageResourceName = "DescriptionRequired")]
        [System.ComponentModel.DataAnnotations.StringLength(100, ErrorMessageResourceType = typeof(PrintingTemplateDataContractRes), ErrorMessageResourceName = "DescriptionLength")]
        public string Description { get; set; }

        /// <summary>
        /// Gets or sets Width Property
        /// </summary>
        [DataMember]
        [StandardImportField]
        [Display(ResourceType = typeof(PrintingTemplateDataContractRes), Name = "Width")]
        [System.ComponentModel.DataAnnotations.Required(ErrorMessageResourceType = typeof(PrintingTemplateDataContractRes), ErrorMessageResourceName = "WidthRequired")]
        public int Width { get; set; }

        /// <summary>
        /// Gets or sets Height Property
        /// </summary>
        [DataMember]
        [StandardImportField]
        [Display(ResourceType = typeof(PrintingTemplateDataContractRes), Name = "Height")]
        [System.ComponentModel.DataAnnotations.Required(ErrorMessageResourceType = typeof(PrintingTemplateDataContractRes), ErrorMessageResourceName = "HeightRequired")]
        public int Height { get; set; }

        /// <summary>
        /// Gets or sets Template Type Property
        /// </summary>
        [DataMember]
        [StandardImportField]
        [Display(ResourceType = typeof(PrintingTemplateDataContractRes), Name = "TemplateType")]
        [EnumValueExists(ErrorMessageResourceType = typeof(PrintingTemplateDataContractRes), ErrorMessageResourceName = "TemplateTypeOutOfBound")]
        public Enum.PrintingTemplateType? TemplateType { get; set; }

        /// <summary>
        /// Gets or sets Template Content Property
        /// </summary>
        [DataMember]
        [StandardImportField]
        [Display(ResourceType = typeof(PrintingTemplateDataContractRes), Name = "TemplateContent")]
        [System.ComponentModel.DataAnnotations.Required(ErrorMessageResourceType = typeof(PrintingTemplateDataContractRes), ErrorMessageResourceName = "TemplateContentRequired")]
        public string TemplateContent { get; set; }
        
        /// <summary>
        /// Gets or sets template elements
        /// </summary>
        [DataMember]
        public System.Collections.Generic.List<System.Xml.Linq.XElement> TemplateElements { get; set; }

        /// <summary>
        /// constructor
        /// </summary>
        public PrintingTemplateDataContract()
        {
            // Starts the list empty so callers can add elements at once. It can still be null
            // later, because the setter accepts null and DataContractSerializer does not run
            // constructors when it deserializes.
            this.TemplateElements = new System.Collections.Generic.List<System.Xml.Linq.XElement>();
        }

        /// <summary>
        /// Clone
        /// </summary>
        public object Clone()
        {
            // Strings and value fields are copied directly. The element list is a new List holding
            // the same XElement references, so adding or removing elements on the copy leaves the
            // original's list alone, while editing an element changes it in both. A null source
            // list becomes an empty list, so the copy's TemplateElements is never null.
            PrintingTemplateDataContract copiedDataContract = new PrintingTemplateDataContract()
            {
                Name = this.Name,
                Description = this.Description,
                Width = this.Width,
                Height = this.Height,
                TemplateType = this.TemplateType,
                TemplateContent = this.TemplateContent,
                TemplateElements = this.TemplateElements != null ? 
                                   new System.Collections.Generic.List<System.Xml.Linq.XElement>(this.TemplateElements) :
                                   new System.Collections.Generic.List<System.Xml.Linq.XElement>()
            };

            // This class declares no one-argument Clone, so the call goes to the inherited
            // overload that takes the new object. It runs after the object initializer, so the
            // template fields are already set when it is called.
            this.Clone(copiedDataContract);

            // Returned as object to satisfy ICloneable, so callers must cast it back to
            // PrintingTemplateDataContract.
            return copiedDataContract;
        }
    }
}
