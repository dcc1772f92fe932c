/*
 * Serializable creatinine clearance formula record holding a formula name and a default flag, with
 * a Clone that builds a new instance from Id, FormulaName and UseAsDefault only.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Infrastructure.DataContract.CDM
{
    [DataContract]
    public class CreatinineClearanceFormulaDataContract : CdmDataContractBase, ICloneable
    {
        [DataMember]
        public string FormulaName { get; set; }
        [DataMember]
        public bool UseAsDefault { get; set; }
        public object Clone()
        {
            return new CreatinineClearanceFormulaDataContract()
            {
                Id = Id,
                FormulaName = FormulaName,
                UseAsDefault = UseAsDefault
            };
        }
    }
}
