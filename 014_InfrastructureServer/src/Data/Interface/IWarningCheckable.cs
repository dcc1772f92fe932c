using System.Collections.Generic;
using Infrastructure.DataContract;
using Infrastructure.Server.Context;
using Microsoft.Practices.EnterpriseLibrary.Validation;

namespace Infrastructure.Server.Data.Interface
{
    public interface IWarningCheckable<in TDataContract> where TDataContract : DataContractBase, new()
    {
        ValidationResults CheckWarningsCreate(TDataContract dataContract, IEnumerable<TDataContract> otherDataContracts = null);
        ValidationResults CheckWarningsUpdate(TDataContract dataContract, IEnumerable<TDataContract> otherDataContracts = null);
    }
}
