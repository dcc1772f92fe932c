/*
 * Response typed over a sequence of base identity contracts, declared without a DataContract
 * attribute.
 */
using System.Collections.Generic;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Message;

namespace Pharmacy.DataContract.Message.Workflow
{
    public class WorflowCoverageSaveResponse : Response<IEnumerable<DataContractBase>>
    {
    }
}
