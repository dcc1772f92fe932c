/*
 * Parameter groups numbered in steps of twenty, from Pharmacy at 20 to AutoRefill at 720, though
 * some steps are skipped, such as 40, 260 and 340. No member is 0, so a default value names no
 * group. The values are explicit, so inserting a member changes none of the others.
 */
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Resources.Enum;

namespace Infrastructure.DataContract.Enum
{
    [EnumResource(typeof(global::Infrastructure.DataContract.Resources.Enum.GroupParameter))]
    public enum GroupParameter
    {
        Pharmacy = 20,
        Claim = 60,
        Price = 80,
        Workflow = 100,
        Printer = 120,
        RxVigilance = 140,
        DIS = 160,
        TorsaTro = 180,
        Messaging = 200,
        Product = 220,
        AdminPortal = 240,
        Fax = 280,
        Barcode = 300,
        FastUserAccess = 320,
        PharmacyServerWindowsService = 360,
        Commerce = 380,
        Conversion = 400,
        UnstructuredStorage = 420,
        Uss = 460,
        RemainingDaysCalculation = 480,
        PrintingOptions = 500,
        Ordering = 520,
        Maintenance = 540,
        System = 560,
        Notification = 600,
        CdmOrdering = 620,
        PharmacyLink = 640,
        Salesforce = 660,
        PreAuthorizedRefill = 680,
        WorkOrder = 700,
        AutoRefill =720
    }
}
