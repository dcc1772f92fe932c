namespace Infrastructure.DataContract.Interface
{
    /// <summary>
    /// DIS data contract interface
    /// </summary>
    public interface IDisDataContract
    {
        /// <summary>
        /// The DIS Number
        /// </summary>
        string DisNumber { get; set; }
        /// <summary>
        /// The DIS undo message id
        /// </summary>
        string DisUndoMessageId { set; get; }
        /// <summary>
        /// Property that determine if the dis is going to packaged offline and sent later on, in that case, 
        /// a dis application would be created not in Nova system.
        /// </summary>
        bool IsSetAsOfflineMode { set; get; }
    }
}
