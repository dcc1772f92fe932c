/*
 * Output formats meant as a single choice: the enum is not Flags and its values run 0 through 6.
 */
using Infrastructure.DataContract.Attributes;

namespace Infrastructure.DataContract.Enum
{
	[EnumResource(typeof(Resources.Enum.PrintFormat))]
	public enum PrintFormat
	{
		Laser = 0x0,

		Thermal = 0x1,

		Label = 0x2,
        Statement = 0x3,
        ShippingLabel = 0x4,
        Html = 0x5,
        Pdf = 0x6
	}
}
