/*
 * Session key purposes numbered 0 to 10. VigilanceHomePage, value 0, is the default, and
 * PrintAgent holds the highest number.
 */
namespace Pharmacy.DataContract.DUR
{
    public enum SessionKeyType
    {
        VigilanceHomePage = 0,
        RxvEngine = 1,
        RxvEngineQueryViewer = 2,
        ProductPicture = 3,
        PatientLeaflet = 4,
        ProductMonographCount = 5,
        ProductMonograph = 6,
        CounsellingSheet = 7,
        DrugInformationSheet = 8,
        Wombat = 9,
        PrintAgent = 10
    }
}
