/*
 * Carries a single PrintingTemplateType, declared virtual so a subclass can override it; it
 * derives from DataContractBase, not the printing parameter base.
 */
using System.Runtime.Serialization;
using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM.Enum;

namespace Pharmacy.DataContract.Printing
{
    [DataContract]
    public class PrintingNothingFoundDataContract : DataContractBase
    {
        #region Properties

        [DataMember]
        public virtual PrintingTemplateType TemplateType { get; set; }

        #endregion
    }
}
