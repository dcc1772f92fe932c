namespace Infrastructure.Client.Notification.Argument
{
    /// <summary>
    /// Result callback of a subscribe or unsubscribe action
    /// </summary>
    /// <param name="isSuccess">indicator of the result</param>
    /// <param name="retryCount">retry count</param>
    /// <returns>Indicator of the retry</returns>
    public delegate bool ResultCallbackDelegate(bool isSuccess, int retryCount);
}
