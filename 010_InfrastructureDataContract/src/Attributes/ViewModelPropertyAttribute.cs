using Infrastructure.DataContract.Enum;
using System;

namespace Infrastructure.DataContract.Attributes
{
    /// <summary>
    /// Attribute for properties of new view models.
    /// </summary>
    public class ViewModelPropertyAttribute : Attribute
    {
        /// <summary>
        /// String value that defines the tab context of the property.
        /// </summary>
        public string Tab { get; set; }

        /// <summary>
        /// String value that defines the section context of the property in conjunction of the Tab value.
        /// </summary>
        public string Section { get; set; }

        /// <summary>
        /// The property that affirms if this value can be mandatory with some logic or necessary conditions.
        /// </summary>
        public bool CanBeMandatory { get; set; }

        /// <summary>
        /// The property that specify what are the changed event that should be treated as a user entry or modification. 
        /// Example: dropdowns, checkboxes.
        /// </summary>
        public ContextViewModelEvent ContextEvent { get; set; }

        /// <summary>
        /// The property that specify what time format to use in the bound control.
        /// </summary>
        public bool IsLocalTime { get; set; }

        /// <summary>
        /// Constructs a new instance of ViewModelPropertyAttribute
        /// </summary>
        /// <param name="tab">Name of the Tab</param>
        /// <param name="section">Name of the Section</param>
        public ViewModelPropertyAttribute(string tab = null, string section = null)
        {
            // Both arguments are optional, so the attribute can be used bare with Tab and Section
            // null, and ContextEvent then defaults to None.
            Tab = tab;
            Section = section;
        }
    }
}
