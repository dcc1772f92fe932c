/*
 * Carries just the Guid identifying one selected patient.
 */
using System;

namespace Pharmacy.Presentation.Container.Event.Groups.Argument
{
    public class GroupSinglePatientSelectedEventArgs
    {
        public Guid SelectedPatient { get; set; }
    }
}
