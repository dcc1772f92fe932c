/*
 * Identification is implicitly 0; SelfieAndPhotoOfIdCard is set explicitly to 1.
 */
namespace Pharmacy.DataContract.TaskItem
{
    public enum DocumentType
    {
        Identification,
        SelfieAndPhotoOfIdCard = 1
    }
}
