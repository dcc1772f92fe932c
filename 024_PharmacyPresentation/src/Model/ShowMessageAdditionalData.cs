/*
 * Describes a message popup: its title and content, which of the Yes, No, Ok and Cancel buttons
 * are shown, and any extra buttons.
 */
using System;
using System.Collections.Generic;
using Infrastructure.DataContract.Common;

namespace Pharmacy.Presentation.Model
{
    public class ShowMessageAdditionalData
    {
        public string Title { get; set; }

        public string Content { get; set; }

        public bool YesCommandVisible { get; set; }

        public bool NoCommandVisible { get; set; }

        public bool OkCommandVisible { get; set; }

        public bool CancelCommandVisible { get; set; }

        public List<ShowMessageAdditionalDataButton> CustomButtonList { get; set; }
    }

    /// <summary>
    /// An extra button identified by ResponseGuid, with its text held as a StringDataContract.
    /// </summary>
    public class ShowMessageAdditionalDataButton
    {
        public Guid ResponseGuid { get; set; }

        public StringDataContract Text { get; set; }
    }
}
