/*
 * LineBreak is a space-padded slash; as a const, callers embed its value when compiled.
 */
namespace Pharmacy.DataContract.Printing
{
    public static class SigConst
    {
        public const string LineBreak = " / ";
    }
}
