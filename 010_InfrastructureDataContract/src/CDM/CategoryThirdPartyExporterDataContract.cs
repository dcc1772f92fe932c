/*
 * Exporter contract for category and third party data; it adds nothing to the base exporter
 * contract.
 */
using Infrastructure.DataContract.CDM.Export;
using Infrastructure.DataContract.Common;

namespace Infrastructure.DataContract.CDM
{
    public class CategoryThirdPartyExporterDataContract : BaseExporterDataContract
    {
    }
}
