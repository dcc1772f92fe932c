/*
 * Returns the first dotted number with two or more parts in a string, e.g. "v1.2.3-beta" gives
 * "1.2.3", or an empty string if there is none.
 */
using System.Text.RegularExpressions;

namespace Infrastructure.Common
{
    public class VersionHelper
    {
        public static string ExtractVersionNumber(string version)
        {
            var regex = new Regex(@"\d+(\.\d+)+");
            return regex.Match(version).Value;
        }
    }
}
