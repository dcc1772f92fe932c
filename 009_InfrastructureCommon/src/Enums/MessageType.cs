namespace Infrastructure.Common.Enums
{
    /// <summary>
    /// Ordered from least to most severe.
    /// </summary>
    public enum MessageType
    {
        Success,
        Information,
        Warning,
        Alert
    }
}
