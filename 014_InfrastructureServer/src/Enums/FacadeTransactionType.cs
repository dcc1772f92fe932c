namespace Infrastructure.Server.Enums
{
    public enum FacadeTransactionType
	{
		None,
		Require,
		RequireNew
	}
}
