/*
 * Contract for an object that exposes its SubstitutionObjectType and builds a list of MetaDataItem
 * entries.
 */
using Infrastructure.DataContract.Data;
using Pharmacy.DataContract.Printing.Enum;
using System.Collections.Generic;

namespace Pharmacy.DataContract.Printing.Data
{
    public interface ISubstitutionObject
    {
        SubstitutionObjectType Type { get; }
        List<MetaDataItem> GetMetaDataItems();
    }
}
