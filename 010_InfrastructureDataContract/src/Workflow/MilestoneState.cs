using System;

namespace Infrastructure.DataContract.Workflow 
{
	/// <summary>
	/// Flags enum. Executing and Completed are distinct bits, so a state can hold both, and
	/// NotStarted is the empty set.
	/// </summary>
	[Flags]
	public enum MilestoneState
	{
		/// <summary>
		/// Zero cannot be tested with HasFlag, because HasFlag(NotStarted) is always true.
		/// </summary>
		NotStarted		= 0x00, // None == 0
		Executing       = 0x01<<0,
		Completed       = 0x01<<1
	}
}
