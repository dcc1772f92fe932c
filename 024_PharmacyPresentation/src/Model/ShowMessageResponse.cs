/*
 * Reports which popup button was chosen, with one flag per standard button, or the Guid of a
 * chosen custom button.
 */
using System;

namespace Pharmacy.Presentation.Model
{
    public class ShowMessageResponse
    {
        public bool YesCommandSelected { get; set; }

        public bool NoCommandSelected { get; set; }

        public bool OkCommandSelected { get; set; }

        public bool CancelCommandSelected { get; set; }

        public Guid? CustomButtonSelected { get; set; }
    }
}
