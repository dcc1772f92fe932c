/*
 * Property marker attribute whose only behavior is to insert a property name into a resource
 * format string, producing the error message for that property.
 */
using Infrastructure.DataContract.Resources.Attributes;

namespace Infrastructure.DataContract.Attributes
{
    [System.AttributeUsage(System.AttributeTargets.Property)]
    public class RecordMeaningful : System.Attribute
    {
        public string FormatErrorMessage(string propertyName)
        {
            return string.Format(RecordMeaningfulRes.MustNotChangeRecordMeaningfulAttribute, propertyName);
        }
    }
}
