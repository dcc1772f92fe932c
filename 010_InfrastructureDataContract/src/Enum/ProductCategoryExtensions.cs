/*
 * Cuts a "##"-separated generic code down to the part before its third separator.
 */
namespace Infrastructure.DataContract.Enum
{
    public static class ProductCategoryExtensions
    {
        /// <summary>
        /// Blank input, and codes with fewer than three separators, give null. For example,
        /// "A##B##C##D" gives "A##B##C".
        /// </summary>
        public static string GetBioequivalenceGenericCode(this string genericCode)
        {
            if (string.IsNullOrWhiteSpace(genericCode))
                return null;
            var index = GetNthOccurrenceIndex(genericCode, "##", 3);
            if (index != -1)
                return genericCode.Substring(0, index);
            return null;
        }
       
        
        public static int GetNthOccurrenceIndex(string mainString, string searchString, int n)
        {
            int index = -1;
            for (int i = 0; i < n; i++)
            {
                // Searching from index + 1 lets matches overlap, so "####" counts as three
                // occurrences. An n of zero or less returns -1.
                index = mainString.IndexOf(searchString, index + 1);
                if (index == -1)
                    return -1;
            }
            return index;
        }
        
    }
}
