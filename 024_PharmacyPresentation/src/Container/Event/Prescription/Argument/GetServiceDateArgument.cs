/*
 * Carries one optional service date, which is null until set.
 */
using System;

namespace Pharmacy.Presentation.Container.Event.Prescription.Argument
{
    public class GetServiceDateArgument
    {
        public DateTime? ServiceDate { get; set; }
    }
}
