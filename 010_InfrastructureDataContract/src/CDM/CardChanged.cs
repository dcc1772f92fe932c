/*
 * Declares an empty class with no members.
 */
namespace Infrastructure.DataContract.CDM
{
    public  class CardChanged
    {
    }
}
