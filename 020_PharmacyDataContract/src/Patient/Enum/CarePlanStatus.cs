using Infrastructure.Common;
using Infrastructure.DataContract.Attributes;
using Pharmacy.DataContract.Ressource.Patient.Enum;
using System;

namespace Pharmacy.DataContract.Patient.Enum
{
    [EnumResource(typeof(Ressource.Patient.Enum.CarePlanStatus))]
    public enum CarePlanStatus
    {
        InProgress = 0,
        Completed = 1,
        ToDo = 2,
        OnHold = 3,
        Discarded = 4,
        Unknown = 5
    }
}
