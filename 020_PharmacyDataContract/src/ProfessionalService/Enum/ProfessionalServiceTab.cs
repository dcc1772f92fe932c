/*
 * Professional service tabs, numbered 0 to 4 in the order listed.
 */
namespace Pharmacy.DataContract.ProfessionalService.Enum
{
    public enum ProfessionalServiceTab
    {
        Detail,
        OtherDetail,
        ScannedImages,
        Notes,
        EventsHistory
    }
}
