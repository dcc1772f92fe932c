/*
 * Describes a message-box button sent to a workflow client, identified by Key and labelled by
 * Caption, CaptionAll and Description as language dictionaries.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Infrastructure.DataContract;
using Pharmacy.DataContract.Common;

namespace Pharmacy.DataContract.Workflow
{
    [DataContract]
    public class WorkflowMessageBoxButtonDataContract : DataContractBase
    {
        public WorkflowMessageBoxButtonDataContract()
            : base()
        {
            this.Caption = new SoftwareLanguageDictionary();
            // CaptionAll is built with two empty strings, while Caption uses the parameterless
            // constructor; Description is left null.
            this.CaptionAll = new SoftwareLanguageDictionary(String.Empty, String.Empty);
        }

        /// <summary>
        /// XmlIgnore keeps these dictionaries out of XmlSerializer output, while DataMember still
        /// sends them.
        /// </summary>
        [DataMember]        
        [XmlIgnore]
        public SoftwareLanguageDictionary Caption { get; set; }
        
        [DataMember]        
        [XmlIgnore]
        public SoftwareLanguageDictionary CaptionAll { get; set; }

        [DataMember]        
        [XmlIgnore]
        public SoftwareLanguageDictionary Description { get; set; }

        [DataMember]
        public String Key { get; set; }

        /// <summary>
        /// Has no DataMember, so IsFirst is not serialized and stays local to each side.
        /// </summary>
        public bool IsFirst { get; set; }

        [DataMember]
        public bool HideRespondAll { get; set; }
    }

}
