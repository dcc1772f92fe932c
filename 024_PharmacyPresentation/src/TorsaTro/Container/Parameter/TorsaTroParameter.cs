/*
 * Holds the key strings for navigation parameter collections; InputCommentViewModel looks up its
 * ERAR response under ParameterBinding.
 */
using Pharmacy.DataContract;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Prescription;
using Infrastructure.DataContract.Enum;

namespace Pharmacy.Presentation.TorsaTro.Container.Parameter
{
    public class TorsaTroParameter
    {
        public const string ParameterBinding = "Binding";
        public const string ParameterRefreshResponse = "RefreshResponse";
    }
}
