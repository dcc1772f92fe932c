/*
 * Numbers two barcode symbologies, tied to its resource class. UpcA is 0 and the default, and
 * Code128C is 1.
 */
using System;
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Resources.Enum;

namespace Infrastructure.DataContract.Enum
{
    /// <summary>
    /// Symbologie d'un code-barre
    /// </summary>
    [EnumResource(typeof(Resources.Enum.BarCodeType))]
    public enum BarCodeType
    {
        UpcA = 0,

        Code128C = 1
    }
}
