/*
 * Attaches namespace and assembly references to an activity so its text expressions can resolve
 * given types, and reads the running workflow's instance id from an activity context.
 */
using System;
using System.Activities;
using System.Activities.Expressions;
using System.Collections.Generic;
using System.Linq;
using System.Xaml;
using Infrastructure.Workflow.Interfaces;

namespace Infrastructure.Workflow
{
    public static class ActivityExtensions
    {
        /// <summary>
        /// Builds both reference lists from the given types, then sets them on the activity:
        /// assemblies through TextExpression and namespaces through the attachable
        /// NamespacesForImplementation property.
        /// </summary>
        public static void SetReferences(this Activity activity, List<Type> types)
        {
            AttachableMemberIdentifier attachableMemberIdentifier =
                new AttachableMemberIdentifier(typeof(TextExpression), "NamespacesForImplementation");
            List<string> namespaces = new List<string>();
            List<AssemblyReference> assemblies = new List<AssemblyReference>();
            foreach (Type type in types)
            {
                string reference = type.Namespace;
                // Namespaces are kept once each, so two types from the same namespace add a single
                // entry.
                if (!namespaces.Contains(reference))
                    namespaces.Add(reference);

                AssemblyReference ar = new AssemblyReference { Assembly = type.Assembly };

                // Assemblies are compared by manifest module name, not by reference, so the first
                // type seen for a module decides which Assembly is kept.
                if (assemblies.Any(r => string.Equals(r.Assembly.ManifestModule.Name, ar.Assembly.ManifestModule.Name)))
                    continue;

                assemblies.Add(ar);
            }

            TextExpression.SetReferencesForImplementation(activity, assemblies);
            AttachablePropertyServices.SetProperty(activity, attachableMemberIdentifier, namespaces);
        }

        /// <summary>
        /// The instance id of the running workflow, as its event manager extension gives it (the
        /// id its creator gave, else the id of the workflow application).
        /// </summary>
        public static Guid GetWorkflowInstanceId(this ActivityContext context)
        {
            var eventManager = context.GetExtension<IWorkflowEventManager>();
            // Without an IWorkflowEventManager extension, this falls back to the context's own
            // WorkflowInstanceId.
            return eventManager != null ? eventManager.GetWorkflowInstanceId() : context.WorkflowInstanceId;
        }
    }
}
