/*
 * Input-context parameter for loading a consult patient; it adds no members to its common base
 * type.
 */
using Infrastructure.DataContract.Common;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Workflow.InputContextParameter
{
    public class LoadConsultPatientInputContextParameterDataContract : LoadCommonInputContextParameterDataContract
    {
    }
}
