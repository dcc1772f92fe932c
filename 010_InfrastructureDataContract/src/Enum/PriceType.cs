using Infrastructure.DataContract.Attributes;

namespace Infrastructure.DataContract.Enum
{
	/// <summary>
	/// Price type. Ranged from 0 - 99.
	/// </summary>
	[EnumResource(typeof(Resources.Enum.PriceType))]
	public enum PriceType
	{
		/// <summary>
		/// Values are fixed explicitly and kept within 0 to 99; persisted codes must not be
		/// renumbered.
		/// </summary>
		Aac = 0,

		Chain = 1,

		Ramq = 2,

		RamqPpb = 3,

		RamqPmp = 4,

		Aqpp = 5,

		Odb = 6,

		OdbMap = 7,

		RegularRetail = 8,

		ActiveRetail = 9,

		Personal = 10,

		Nlpdp = 11,

		Apsi85 = 12,

		Apsi15 = 13,

		PriceDropProtected1 = 14,

		FixedCost = 15,

		Institutional = 16,
		Base1 = 17,
		Base2 = 18,

		/// <summary>
		/// A cost base that is not recognized: no alternate cost base is searched for it.
		/// </summary>
		Unrecognized = 19,
        Default = 20,
        Unitary = 21,
        ProvinceCostBase = 22
	}
}
