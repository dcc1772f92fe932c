using Infrastructure.DataContract.Attributes;
using Infrastructure.Server.Resources;

namespace Infrastructure.Server.Enums
{
    [EnumResource(typeof(Resources.Databases))]
    public enum Databases : short
	{
		CDM = 1,
		Commerce = 2,
		Pharmacy = 3,
		Queueing = 4,
		USS = 5,
        Ordering =6,
        DBATools =7
	}
}
