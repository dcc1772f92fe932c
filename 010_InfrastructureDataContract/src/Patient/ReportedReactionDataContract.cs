/*
 * A reported reaction entry with a description, a selection flag and a default flag; it can be
 * cloned.
 */
#region Using Directives

using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Enum;
using System;
using System.Runtime.Serialization;

#endregion

namespace Infrastructure.DataContract.Patient
{
    [DataContract]
    public class ReportedReactionDataContract : DataContractBase, ICloneable
    {
        [DataMember]
        public ReportedReaction ReportedReaction { get; set; }

        [DataMember]
        public StringDataContract Description { get; set; }

        [DataMember]
        public Boolean IsSelected { get; set; }

        #region ICloneable implementation

        /// <summary>
        /// Builds a new instance that copies ReportedReaction and IsSelected. Description gets the
        /// object from its own Clone when it is not null, so the two instances do not share one
        /// Description reference.
        /// </summary>
        public object Clone()
        {           
            return new ReportedReactionDataContract
            {
                ReportedReaction = this.ReportedReaction,
                Description = this.Description != null ? (StringDataContract)this.Description.Clone() : null,
                IsSelected = this.IsSelected
            };
        }

        #endregion

        [DataMember]
        public bool IsDefault { get; set; }
    }
}
