/*
 * Marks which card field enum values make up a card number, in a fixed order.
 */
using System;
using System.Linq;
using Infrastructure.DataContract;

namespace Infrastructure.Common
{
    public static class CardFieldNameEnumExtensions
    {
        public static bool IsCardNumberField(this CardFieldNameEnum cardFieldNameEnum)
        {
            return CardNumberFieldsOrdered.Contains(cardFieldNameEnum);
        }

        /// <summary>
        /// A new array is built on each access, so a caller that changes it affects no one else.
        /// </summary>
        public static CardFieldNameEnum[] CardNumberFieldsOrdered => new CardFieldNameEnum[]
        {
            CardFieldNameEnum.CarrierId,
            CardFieldNameEnum.GroupNumber,
            CardFieldNameEnum.ClientId,
            CardFieldNameEnum.Emission,
            CardFieldNameEnum.PersonCode
        };
    }
}
