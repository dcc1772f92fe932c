/*
 * Modules with fixed numbers 0 to 15; Unknown is 0, so an unset value reads as Unknown.
 */
namespace Infrastructure.DataContract.Enum
{
    public enum TorsaTroModule
    {
        Unknown = 0,
        Patient = 1,
        Prescription = 2,
        Request = 3,
        Session = 4,
        Support = 5,
        ERenewalAuthorizationRequest = 6,
        Manager = 7,
        Consent = 8,
        Communication = 9,
        FileStore = 10,
        GlobalAddressBook = 11,
        Emar = 12,
        Operation = 13,
        Configuration = 14,
        Document = 15
    }
}
