/*
 * No values are given, so members count from 0: NotLinked is 0 and the default, and None is 4.
 */
namespace Infrastructure.DataContract.DIS
{
    public enum DisPatientState
    {
        NotLinked,
        Included,
        Excluded,

        HasKey,

        None
    }
}
