/*
 * List of EnumLanguage values that serializes as a collection contract.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Enum;

namespace Pharmacy.DataContract.Common
{
    [CollectionDataContract]
    public class PersonLanguages : List<EnumLanguage> { }

}
