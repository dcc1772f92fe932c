/*
 * Information system of a record, Local 0 or DIS 1, linked through EnumResource to its resource
 * type. Local is the default.
 */
using Infrastructure.Common;
using Infrastructure.DataContract.Attributes;
using Pharmacy.DataContract.Ressource.Patient.Enum;
using System;

namespace Pharmacy.DataContract.Patient.Enum
{
    [EnumResource(typeof(Ressource.Patient.Enum.InformationSystem))]
    public enum InformationSystem
    {
        Local = 0,
        DIS = 1
    }
}
