/*
 * Sort keys for profit errors, numbered from zero, so an unset value selects Din.
 */
using Infrastructure.DataContract.Attributes;
using ProfitErrorsOrderByRes = Infrastructure.DataContract.Resources.Enum.ProfitErrorsOrderBy;

namespace Infrastructure.DataContract.Enum
{
    [EnumResource(typeof(ProfitErrorsOrderByRes))]
    public enum ProfitErrorsOrderBy
    {
        Din = 0,
        TxNumber = 1,
        TransactionDate = 2
    }
}
