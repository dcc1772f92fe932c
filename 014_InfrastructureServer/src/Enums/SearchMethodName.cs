namespace Infrastructure.Server.Enums
{
    public enum SearchMethodName
    {
        Equals,
        StartsWith,
        Contains,
    }
}
