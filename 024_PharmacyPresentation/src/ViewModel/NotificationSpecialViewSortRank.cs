namespace Pharmacy.Presentation.ViewModel
{
    /// <summary>
    /// Ranks of the notifications shown in a special view, on the scale of
    /// <see cref="NotificationBaseViewModel.Rank"/> (lower comes first).
    /// </summary>
    public enum NotificationSpecialViewSortRank
    {
        /// <summary>
        /// A request for data during the processing of a prescription, ranked as the AAC price request.
        /// </summary>
        PresciptionProcessingRequest = 1
    }
}
