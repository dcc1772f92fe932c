namespace Infrastructure.Common.Enums
{
    /// <summary>
    /// Success to Alert are ordered from least to most severe; None is no message.
    /// </summary>
    public enum MessageType
    {
        Success,
        Information,
        Warning,
        Alert,
        None
    }
}
