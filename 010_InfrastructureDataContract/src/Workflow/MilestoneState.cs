/*
 * Bit flags for a milestone's state; every member after NotStarted takes its own bit, from 1 up to
 * 1<<18, so several states can be combined in one value.
 */
using System;

namespace Infrastructure.DataContract.Workflow 
{
	[Flags]
	public enum MilestoneState
	{
		/// <summary>
		/// Zero has no bits, so HasFlag(NotStarted) is true for any value; testing for it needs an
		/// equality check.
		/// </summary>
		NotStarted		= 0x00, // None == 0
		Executing       = 0x01<<0,
		Completed       = 0x01<<1,
		Canceled        = 0x01<<2,
		Cancelling      = 0x01<<3,
		Failed          = 0x01<<4,
		Succeed         = 0x01<<5,
		Closed          = 0x01<<6,
		Activity        = 0x01<<7,
		AfterProcess    = 0x01<<8,
		EndWorkflow     = 0x01<<9,
		MilestoneAvailable = 0x01<<10,
		MilestoneReached   = 0x01<<11,
		Modification    = 0x01<<12,
		RequiresPerform = 0x01<<13,
		RequiresClaimAndPerform = 0x01<<14,
		Running         = 0x01<<15,
		Selected        = 0x01<<16,
		Waiting         = 0x01<<17,
		/// <summary>
		/// Unknown is 1&lt;&lt;18, which is 262144; all 19 single-bit members fit within an int.
		/// </summary>
		Unknown         = 0x01<<18
	}
}
