/*
 * Calls a setter only when the new value differs from the old one, comparing with Equals after
 * handling nulls, and returns whether it called the setter.
 */
using System;

namespace Infrastructure.Server.DataHelpers
{
    public static class AssignFieldHelper
    {
        public static bool AssignIfDifferent<TFieldType>(TFieldType newValue, TFieldType oldValue, Action<TFieldType> setter)
        {
            // both are null
            if (newValue == null && oldValue == null)
            {
                return false;
            }

            // A null on just one side counts as a change, so the setter may receive null.
            if (newValue == null || oldValue == null || !newValue.Equals(oldValue))
            {
                setter(newValue);
                return true;
            }

            return false;
        }
    }
}
