/*
 * Builds, once per instance, a lookup of workflow definitions keyed by WorkflowType by reflecting
 * over the assembly that contains ConsultPatientWorkflowDefinition. The constructor instantiates
 * every concrete class there that implements IWorkflowDefinition and records each one under its
 * own Type value; Resolve then scans that list.
 */
using Infrastructure.DataContract.Workflow;
using Infrastructure.Workflow.Client.Interface;
using Pharmacy.DataContract.Workflow.Definition.Patient;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Infrastructure.Workflow.Client
{
    public class WorkflowDefinitionResolver : IWorkflowDefinitionResolver
    {
        readonly List<KeyValuePair<WorkflowType, IWorkflowDefinition>> _workflowDefinitions;

        public WorkflowDefinitionResolver()
        {
            if (_workflowDefinitions == null)
            {
                _workflowDefinitions = new List<KeyValuePair<WorkflowType, IWorkflowDefinition>>();

                // Activator.CreateInstance needs a public parameterless constructor, so a
                // definition class without one makes this constructor throw.
                var workflowDefinitions = GetWorkflowDefinitionImplementations()
                    .Where(t => t != null)
                    .Select(t => Activator.CreateInstance(t))
                    .OfType<IWorkflowDefinition>();

                workflowDefinitions.ToList()
                    .ForEach(c => _workflowDefinitions.Add(new KeyValuePair<WorkflowType, IWorkflowDefinition>(c.Type, c)));
            }
        }

        public IWorkflowDefinition Resolve(WorkflowType type)
        {
            // When two definitions share a type, the first entry in list order wins. With no
            // match, FirstOrDefault yields a default pair, so the result is null.
            return _workflowDefinitions.FirstOrDefault(r => r.Key == type).Value;
        }

        private IEnumerable<Type> GetWorkflowDefinitionImplementations()
        {
            return typeof(ConsultPatientWorkflowDefinition).Assembly
                .GetTypes().Where(t => t.GetInterfaces().Any(i => i == typeof(IWorkflowDefinition))
                                       && t.IsClass && !t.IsAbstract).ToList();
        }
    }
}
