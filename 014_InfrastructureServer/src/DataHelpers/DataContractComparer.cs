/*
 * Base class for comparers that describe how a data contract changed between a before and an after
 * snapshot. Derived classes expose the differences as public properties of type
 * EventsHistoryDetailDataContract (single or array) or EventsHistoryDetailDataDataContract, each
 * marked with DataContractComparerTypeSupportedAttribute. GetChanges and GetChangesData collect
 * these properties by reflection, keeping only those whose attribute includes the comparison type
 * set in the constructor. The static Diff helpers give a null-aware "has changed" test for common
 * value types, and CheckForModification turns a text difference into a detail record or null.
 */
using System;
using System.Linq;
using System.Reflection;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.EventsHistory;
using Infrastructure.DataContract.EventsHistory.Enum;

namespace Infrastructure.Server.DataHelpers
{
    public abstract class DataContractComparer<TDataContract> where TDataContract : DataContractBase
    {
        protected TDataContract Before { get; set; }

        protected TDataContract After { get; set; }

        protected DataContractComparerType Type { get; set; }

        protected PropertyInfo[] FilteredProperties { get; set; }

        protected DataContractComparer(DataContractComparerType type, TDataContract before, TDataContract after)
        {
            // Rejects impossible combinations: Delete needs a before value, Create needs an after
            // value, Update needs both, and None is never accepted. The unused snapshot may be
            // null.
            if ((before == null && type == DataContractComparerType.Delete) ||
                (after == null && type == DataContractComparerType.Create) ||
                ((before == null || after == null) && type == DataContractComparerType.Update) ||
                type == DataContractComparerType.None)
            {
                throw new Exception("Null argument to DataContractComparer.");
            }
            
            Before = before;
            After = after;
            Type = type;
        }

        public static bool DiffDataContractBase(TDataContract before, TDataContract after)
        {
            if (before == null && after == null)
            {
                return false;
            }

            if (before == null && after != null)
            {
                return true;
            }

            if (before != null && after == null)
            {
                return true;
            }

            // Two non-null contracts count as the same when their UniqueId matches, whatever their
            // other fields hold.
            return before.UniqueId != after.UniqueId;
        }

        public static bool DiffGuid(Guid? before, Guid? after)
        {
            if (!before.HasValue && !after.HasValue)
            {
                return false;
            }

            if (!before.HasValue && after.HasValue)
            {
                return true;
            }

            if (before.HasValue && !after.HasValue)
            {
                return true;
            }

            // both have a value, we need to compare the value
            return before.Value != after.Value;
        }

        public static bool DiffDate(DateTime? before, DateTime? after)
        {
            if (!before.HasValue && !after.HasValue)
            {
                return false;
            }

            if (!before.HasValue && after.HasValue)
            {
                return true;
            }

            if (before.HasValue && !after.HasValue)
            {
                return true;
            }

            // both has a value, we need to compare the value
            return before.Value != after.Value;
        }

        public static bool DiffInt(int? before, int? after)
        {
            if (!before.HasValue && !after.HasValue)
            {
                return false;
            }

            if (!before.HasValue && after.HasValue)
            {
                return true;
            }

            if (before.HasValue && !after.HasValue)
            {
                return true;
            }

            // both has a value, we need to compare the value
            return before.Value != after.Value;
        }

        public static bool DiffEnum(Enum before, Enum after)
        {
            if (before == null && after == null)
            {
                return false;
            }

            if (before == null && after != null)
            {
                return true;
            }

            if (before != null && after == null)
            {
                return true;
            }

            // Equals on enums returns false across different enum types even when their numeric
            // values match.
            return !before.Equals(after);
        }

        public static bool Diff(string value1, string value2)
        {
            if (value1 == null && value2 == null)
            {
                return false;
            }

            if (value1 == null && value2 != null)
            {
                return true;
            }

            if (value1 != null && value2 == null)
            {
                return true;
            }

            // The comparison uses the invariant culture's rules, not ordinal ones, and is
            // case-sensitive.
            return String.Compare(value1, value2, StringComparison.InvariantCulture) != 0;
        }

        protected EventsHistoryDetailDataContract CheckForModification(LabelType label, string originalValueEn, string originalValueFr, string newValueEn, string newValueFr)
        {
            // Only the first pair decides. ("a","x","a","y") returns null because the second
            // values are never compared, while a change in the first pair records both pairs as
            // the old and new values.
            if (Diff(originalValueEn, newValueEn))
            {
                return new EventsHistoryDetailDataContract
                {
                    OriginalValue = new StringDataContract(originalValueEn, originalValueFr),
                    NewValue = new StringDataContract(newValueEn, newValueFr),
                    LabelType = label
                };
            }
            return null;
        }

        protected EventsHistoryDetailDataContract CheckForModification(LabelType label, string originalValue, string newValue)
        {
            // Passes each value twice, so both positions of the record hold the same text and only
            // one comparison is made.
            return CheckForModification(label, originalValue, originalValue, newValue, newValue);
        }

        public EventsHistoryDetailDataContract[] GetChanges()
        {
            // Keeps public properties of the runtime comparer type whose type is
            // EventsHistoryDetailDataContract or an array of it, and whose attribute value
            // contains every bit of Type. Because the constructor rejects None, HasFlag never
            // tests against zero, which would match every attribute.
            PropertyInfo[] properties = GetType()
                .GetProperties()
                .Where(i =>
                    new[]
                    {
                        typeof(EventsHistoryDetailDataContract[]),
                        typeof(EventsHistoryDetailDataContract)
                    }.Contains(i.PropertyType) &&
                    i.GetCustomAttributes(typeof(DataContractComparerTypeSupportedAttribute), true).Any() &&
                    ((DataContractComparerTypeSupportedAttribute)i.GetCustomAttributes(typeof(DataContractComparerTypeSupportedAttribute), true).First()).Type.HasFlag(Type))
                .ToArray();

            // A non-empty FilteredProperties keeps only the selected properties it also lists; it
            // cannot add properties that failed the attribute test.
            if (FilteredProperties != null && FilteredProperties.Any())
            {
                properties = FilteredProperties.Intersect(properties).ToArray();
            }

            var returnValue = new System.Collections.Generic.List<EventsHistoryDetailDataContract>();
            foreach (var arrayProperty in properties.Where(i => i.PropertyType == typeof(EventsHistoryDetailDataContract[])))
            {
                // Array properties are added first. Each array must be non-null when read, since
                // AddRange throws on a null collection; null items inside an array are kept.
                var tmpArray = (EventsHistoryDetailDataContract[])arrayProperty.GetValue(this);
                returnValue.AddRange(tmpArray);
            }

            // Single properties follow the arrays. A null value is dropped, which matches the null
            // that CheckForModification returns for unchanged text.
            returnValue.AddRange(
                properties.Where(i => i.PropertyType == typeof(EventsHistoryDetailDataContract))
                .Select(i => (EventsHistoryDetailDataContract)i.GetValue(this))
                .Where(i => i != null)
                .ToArray());

            return returnValue.ToArray();
        }

        public EventsHistoryDetailDataDataContract[] GetChangesData()
        {
            // Uses the same attribute test for EventsHistoryDetailDataDataContract properties, but
            // FilteredProperties is not applied here.
            return
                GetType()
                .GetProperties()
                .Where(i =>
                    i.PropertyType == typeof(EventsHistoryDetailDataDataContract) &&
                    i.GetCustomAttributes(typeof(DataContractComparerTypeSupportedAttribute), true).Any() &&
                    ((DataContractComparerTypeSupportedAttribute)i.GetCustomAttributes(typeof(DataContractComparerTypeSupportedAttribute), true).First()).Type.HasFlag(Type))
                    .ToArray()
                    .Select(i => (EventsHistoryDetailDataDataContract)i.GetValue(this))
                    .Where(i => i != null)
                    .ToArray();
        }
    }
}
