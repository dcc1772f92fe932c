/*
 * Builds workflow activities and caches them by type for the life of the process. GetActivity
 * checks a concurrent cache, and on a miss GenerateActivity asks the IWorkflowResolver from the
 * global Unity container for a workflow. If the resolver returns none, the activity is loaded from
 * a XAML resource embedded in the type's assembly, with expressions compiled during loading.
 * Otherwise the resolver's activity is treated as a DynamicActivity, and Compile builds and
 * attaches its C# expressions.
 */
using System.Activities;
using System.Activities.XamlIntegration;
using System.Collections.Concurrent;
using System.Linq;
using System.Reflection;
using System.Xaml;
using Infrastructure.Common;
using Infrastructure.Workflow.Interfaces;
using Unity;

namespace Infrastructure.Workflow
{
  /// <summary>
  /// Workflow engine
  /// </summary>
  public static class WorkflowEngine
  {
    static WorkflowEngine()
    {
      Activities = new ConcurrentDictionary<System.Type, Activity>();
    }

    private static readonly ConcurrentDictionary<System.Type, Activity> Activities;

    /// <summary>
    /// Gets the activity.
    /// </summary>
    /// <param name="type">The type.</param>
    /// <param name="activityResource">The activity resource.</param>
    /// <returns></returns>
    public static Activity GetActivity(System.Type type, string activityResource)
    {
      // The cache key is only the type, so activityResource matters only on the first call for
      // that type. Concurrent first calls may each run the factory, but only one result is kept.
      return Activities.GetOrAdd(type, key => GenerateActivity(key, activityResource));
    }

    private static Activity GenerateActivity(System.Type type, string activityResource)
    {
      var workflowResolver = GlobalContainer.Unity.Resolve<IWorkflowResolver>();
      Activity activity = null;
      IWorkflowActivity workflowActivity = workflowResolver.GetWorkflow(type);
      if(workflowActivity == null)
      {
        Assembly assembly = type.Assembly;
        XamlXmlReaderSettings settings = new XamlXmlReaderSettings {LocalAssembly = assembly};

        // If no resource has this name, activity stays null and null is cached for the type.
        using(var stream = assembly.GetManifestResourceStream(activityResource))
        {
          if(stream != null)
          {
            using(var reader = new XamlXmlReader(stream, settings))
            {
              var xamlSettings = new ActivityXamlServicesSettings {CompileExpressions = true};
              activity = ActivityXamlServices.Load(reader, xamlSettings);
            }
          }
        }
      }
      else
      {
        activity = workflowActivity.GetActivity();
        // The cast throws if the resolver's activity is not a DynamicActivity.
        Compile((DynamicActivity) activity);
      }
      return activity;
    }
    private static void Compile(DynamicActivity dynamicActivity)
    {
      // For an activity named "A.B.Flow", the generated class is Flow_CompiledExpressionRoot in
      // namespace A.B.
      var textExpressionCompilerSettings = new System.Activities.XamlIntegration.TextExpressionCompilerSettings
      {
        Activity = dynamicActivity,
        Language = "C#",
        ActivityName = dynamicActivity.Name.Split('.').Last() + "_CompiledExpressionRoot",
        ActivityNamespace = string.Join(".", dynamicActivity.Name.Split('.').Reverse().Skip(1).Reverse()),
        RootNamespace = null,
        GenerateAsPartialClass = false,
        AlwaysGenerateSource = true,
        ForImplementation = true
      };

      var compilerResults = new System.Activities.XamlIntegration.TextExpressionCompiler(textExpressionCompilerSettings).Compile();

      if(compilerResults.HasErrors)
        throw new System.Exception("Compilation failed.");
    
      var compiledExpressionRoot = System.Activator.CreateInstance(compilerResults.ResultType, dynamicActivity) as System.Activities.XamlIntegration.ICompiledExpressionRoot;
      // Attaching the root makes the activity's implementation use the compiled expressions.
      System.Activities.Expressions.CompiledExpressionInvoker.SetCompiledExpressionRootForImplementation(dynamicActivity, compiledExpressionRoot);
     
   }
}
}
