/*
 * Fixed order for listing incident types: Accident, Incident, Observation, ConfidentialityBreach,
 * then Other.
 */
using System;
using System.Collections.Generic;

namespace Infrastructure.DataContract.Enum
{
	public static class OrderedIncidentType
	{
		public static readonly List<IncidentType> OrderedList = new List<IncidentType>
		{
			IncidentType.Accident,
			IncidentType.Incident,
			IncidentType.Observation,
			IncidentType.ConfidentialityBreach,
			IncidentType.Other
		};
	}
}
