/*
 * Describes how a property is matched during an import: alternative names, attribute names that
 * supply its value, and a default value. Both name arrays start empty, so readers get no null
 * unless a caller assigns one.
 */
using System;

namespace Infrastructure.DataContract.Attributes
{
    [AttributeUsage(AttributeTargets.Property)]
    public class StandardImportField : Attribute
    {
        public string[] Aliases { get; set; }
        public string[] AttributeNameForValue { get; set; }
        public object DefaultValue { get; set; }

        public string DefaultValueString
        {
            get
            {
                // A null default gives null rather than throwing; otherwise the value's own
                // ToString is used, so an int 5 becomes "5".
                return DefaultValue == null ? null : DefaultValue.ToString();   
            }
        }
		
        public const string StandardAttribute = "Standard";
        public const string UniqueIdAttribute = "UniqueId";

        public StandardImportField()
        {
            Aliases = new string[0];
            AttributeNameForValue = new string[0];
        }
        
    }
}
