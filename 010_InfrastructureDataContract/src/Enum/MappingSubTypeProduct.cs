/*
 * Product uses as bit flags, so they combine: UsedInCompounds plus AdminService is 2 | 4 = 6, and
 * None is 0.
 */
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Resources.Enum;
using System;

namespace Infrastructure.DataContract.Enum
{
    [Flags]
    [EnumResource(typeof(Resources.Enum.MappingSubTypeProduct))]
    public enum MappingSubTypeProduct
    {
        None = 0,
        UsedInCompoundRecipes = 1,
        UsedInCompounds = 2,
        AdminService = 4,
        UsedInPatientClinicalConditions = 8,
    }
}
