/*
 * Declares no members of its own beyond those of CdmDataContractBase.
 */
namespace Infrastructure.DataContract.CDM
{
    public class RequestExpiredDisclaimerForUser : CdmDataContractBase
    {
    }
}
