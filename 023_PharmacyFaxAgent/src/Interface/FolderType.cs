namespace Pharmacy.FaxAgent.Interface
{
    /// <summary>
    /// The folders an outgoing job moves through, under the device's BasePath.
    /// </summary>
    public enum FolderType
    {
        Base,
        Pending,
        Queued,
        UpdatingStatus,
        DeadLetterQueues
    }
}
