/*
 * Pairs a loaded list of group patient details with the GroupUniqueIs Guid of the group they were
 * loaded for.
 */
using Pharmacy.DataContract.Patient;
using System.Collections.Generic;
using System;

namespace Pharmacy.Presentation.Container.Event.Groups.Argument
{
    public class GroupPatientsLoadedEventArgs
    {
        public List<GroupPatientDetailsDataContract> GroupPatientDetails { get; set; }

        public Guid GroupUniqueIs { get; set; }
    }
}
