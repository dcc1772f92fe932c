/*
 * A string-keyed object dictionary that also implements IGenericDictionnary.
 */
using System;
using System.Collections.Generic;
using Infrastructure.Common.Collection;

namespace Pharmacy.DataContract.Workflow
{
    public class WorkflowContext: Dictionary<string, Object>, IGenericDictionnary
    { }
}
