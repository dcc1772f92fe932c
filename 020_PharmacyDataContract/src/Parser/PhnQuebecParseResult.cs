/*
 * Parse outcome with implicit values 0 to 3. PhnNotValid is 0, so an unset result reads as
 * invalid.
 */
using System.Diagnostics.CodeAnalysis;

namespace Pharmacy.DataContract.Parser
{
    [SuppressMessage("Usage", "IDE1006:Naming Styles", Justification = "Name specific to PHN")]
    public enum PhnQuebecParseResult
    {
        PhnNotValid,
        PhnValidBornIn1800,
        PhnValidBornIn1900,
        PhnValidBornIn2000
    }
}
