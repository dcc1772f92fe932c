/*
 * String helpers for showing person names. Two joiners add a separator only when both parts are
 * non-empty, and the initials methods build initials through GetInitialsInternal.
 */
using System;

namespace Infrastructure.DataContract.Formatter
{
    public static class FullNameFormatter
    {
        public static string GetFormattedLastNameCommaFirstName(string lastName, string firstName)
        {
            // "Doe" and "Jane" give "Doe, Jane". If either part is null or empty, the other is
            // returned alone; null parts add nothing.
            var commaSeparator = string.IsNullOrEmpty(lastName) || string.IsNullOrEmpty(firstName) ? string.Empty : ", ";
            return lastName + commaSeparator + firstName;
        }

        public static string GetFormattedFirstNameSpaceLastName(string lastName, string firstName)
        {
            // Despite the variable name, the separator is a single space, and the first name comes
            // first.
            var commaSeparator = string.IsNullOrEmpty(lastName) || string.IsNullOrEmpty(firstName) ? string.Empty : " ";
            return firstName + commaSeparator + lastName;
        }

        public static string GetInitials(string firstName)
        {
            return GetInitialsInternal(firstName);
        }

        public static string GetInitials(string firstName, string lastName)
        {
            // Initials of the two names are joined with nothing between them.
            var initials = GetInitialsInternal(firstName) + GetInitialsInternal(lastName);
            return initials;
        }

        /// <summary>
        /// Splits on spaces, then on hyphens. Each non-empty piece gives its first letter and a
        /// dot, and hyphenated pieces are rejoined with "-". For example, "Jean-Luc Anne" gives
        /// "J.-L.A.". Letters keep their original case.
        /// </summary>
        private static string GetInitialsInternal(string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                return string.Empty;
            }
            var initials = string.Empty;
            foreach (var currentName in name.Split(new[] {' '}))
            {
                if (!string.IsNullOrEmpty(currentName))
                {
                    var nameHasHypen = currentName.Split(new[] {'-'});
                    var index = 0;
                    foreach (var eachName in nameHasHypen)
                    {
                        initials += (!string.IsNullOrEmpty(eachName)) ? eachName.Substring(0, 1) + "." + (index < nameHasHypen.Length - 1 ? "-" : string.Empty) : string.Empty;
                        index++;
                    }
                }
            }
            return initials;
        }
    }
}
