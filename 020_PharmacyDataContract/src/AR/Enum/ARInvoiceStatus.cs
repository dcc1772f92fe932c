/*
 * Invoice states numbered Open 0 to Closed 3, linked through EnumResource to the resource type of
 * the same name. An unset value reads as Open.
 */
using Infrastructure.DataContract.Attributes;
using Pharmacy.DataContract.Ressource.AR.Enum;
using System;


namespace Pharmacy.DataContract.AR.Enum
{
    [EnumResource(typeof(Ressource.AR.Enum.ARInvoiceStatus))]
    public enum ARInvoiceStatus
    {
        Open = 0,
        Paid = 1,
        Canceled = 2,
        Closed = 3
    }
}
