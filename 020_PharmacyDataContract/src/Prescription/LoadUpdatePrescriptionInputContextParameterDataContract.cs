/*
 * Adds no members to the common input context parameters; it only gives them a distinct type.
 */
using Pharmacy.DataContract.Workflow.InputContextParameter;

namespace Pharmacy.DataContract.Prescription
{
    public class LoadUpdatePrescriptionInputContextParameterDataContract : LoadCommonInputContextParameterDataContract
    {
    }
}
