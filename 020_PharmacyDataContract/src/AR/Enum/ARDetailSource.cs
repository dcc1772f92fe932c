/*
 * Origins of a receivable detail, numbered 0 to 9 and linked through EnumResource to the resource
 * type of the same name. RefillRxRequest, value 0, is the default.
 */
using Infrastructure.Common;
using Infrastructure.DataContract.Attributes;
using Pharmacy.DataContract.Ressource.AR.Enum;
using System;

namespace Pharmacy.DataContract.AR.Enum
{
    [EnumResource(typeof(Ressource.AR.Enum.ARDetailSource))]
    public enum ARDetailSource
    {
        RefillRxRequest = 0,
        NewRxRequest = 1,
        TransferRxRequest = 2,
        RefillPharmacistAddition = 3,
        BalanceOwingDelivery = 4,
        NewRxPharmacistAddition = 5,
        TransferPharmacistAddition = 6,
        ProfessionalService = 7,
        NewDeferredRxRequest = 8,
        TransferDeferredRxRequest = 9
    };
}
