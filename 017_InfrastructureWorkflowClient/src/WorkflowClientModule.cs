/*
 * Registers the workflow client services and workflow proxies with a Unity container in two ways:
 * through the UnityRegistry constructor plus the Configure override, or through the static
 * Register method, which sets explicit lifetimes. In both paths the two group proxies are also
 * registered as named IWorkflowProxyBase instances. Those named instances are what
 * WorkflowClientManager.Initialize picks up when it resolves all workflow proxies and turns the
 * entity proxies into modules. The other proxies are mapped only to their own interfaces.
 */
using Infrastructure.Common.Context;
using Infrastructure.Workflow.Client.Interface;
using Unity;
using Unity.Lifetime;
using UnityConfiguration;

namespace Infrastructure.Workflow.Client
{
  /// <summary>
  /// Module for workflow client management
  /// </summary>
  public class WorkflowClientModule : UnityRegistry
  {
    /// <summary>
    /// Default constructor
    /// </summary>
    public WorkflowClientModule()
    {
      // These mappings use UnityConfiguration's default lifetime, except the group proxies, whereas
      // the static Register method makes most of them container-controlled singletons.
      Register<IWorkflowClientProxy, WorkflowClientProxy>();
      // The manager's Initialize resolves IWorkflowClientProxy and IApplicationLogger from the
      // container it is given, so those mappings must exist before Initialize is called.
      Register<IWorkflowClientManager, WorkflowClientManager>();
      Register<IUserContextSensitive, UserContextSensitive>();
      Register<IWorkflowDefinitionResolver, WorkflowDefinitionResolver>();
      // The refill-prescription and update-prescription-service proxies, which the static Register
      // method maps, get no mapping in this constructor.
      Register<Interface.Patient.IConsultPatientWorkflowProxy,Proxy.Patient.ConsultPatientWorkflowProxy>();
      Register<Interface.Torsatro.IPatientPortalProcessRequestWorkflowProxy,Proxy.Torsatro.PatientPortalProcessRequestWorkflowProxy>();
      Register<Interface.Torsatro.IUnsubscribePatientWorkflowProxy, Proxy.Torsatro.UnsubscribePatientWorkflowProxy>();
      Register<Interface.Torsatro.ISubscribePatientWorkflowProxy, Proxy.Torsatro.SubscribePatientWorkflowProxy>();
      // AsSingleton lets the Resolve in Configure and any later resolution of this interface
      // return one shared proxy instance.
      Register<Interface.Group.IConsultPatientGroupWorkflowProxy, Proxy.Group.ConsultPatientGroupWorkflowProxy>().AsSingleton();
      Register<Interface.Group.IConsultTransactionGroupWorkflowProxy, Proxy.Group.ConsultTransactionGroupWorkflowProxy>().AsSingleton();
      Register<Interface.Prescription.IPrintSheetWorkflowProxy,Proxy.Prescription.PrintSheetWorkflowProxy>();
      Register<Interface.Prescription.IBatchPreAuthorizedRefillsWorkflowProxy, Proxy.Prescription.BatchPreAuthorizedRefillsWorkflowProxy>();
    }

    /// <summary>
    /// Registers the group proxies also as named IWorkflowProxyBase instances, as the static
    /// Register method does, so that WorkflowClientManager.Initialize loads them as modules.
    /// </summary>
    public override void Configure(IUnityContainer container)
    {
      // Must run before the lines below, since resolving a group proxy interface needs the
      // constructor's mappings to be applied to the container first.
      base.Configure(container);

      // Each instance is registered under a different interface name, so each counts as a separate
      // named registration and both are returned when all IWorkflowProxyBase instances are
      // resolved.
      container.RegisterInstance<IWorkflowProxyBase>(typeof(Interface.Group.IConsultPatientGroupWorkflowProxy).Name, container.Resolve<Interface.Group.IConsultPatientGroupWorkflowProxy>());
      // Resolving here creates the transaction group proxy at configuration time rather than on
      // first use.
      container.RegisterInstance<IWorkflowProxyBase>(typeof(Interface.Group.IConsultTransactionGroupWorkflowProxy).Name, container.Resolve<Interface.Group.IConsultTransactionGroupWorkflowProxy>());
    }

    /// <summary>
    /// Register the workflow client in unity
    /// </summary>
    /// <param name="container">The container</param>
    public static void Register(IUnityContainer container)
    {
      //Context
      container.RegisterType<IUserContextSensitive, UserContextSensitive>( new ContainerControlledLifetimeManager());
     
      //Client manager service
      container.RegisterType<IWorkflowClientManager, WorkflowClientManager>(new ContainerControlledLifetimeManager());

      //Client proxy service
      container.RegisterType<IWorkflowClientProxy, WorkflowClientProxy>(new ContainerControlledLifetimeManager());

      //Workflow definition
      container.RegisterType<IWorkflowDefinitionResolver, WorkflowDefinitionResolver>(new ContainerControlledLifetimeManager());

      //Workflow proxies
      container.RegisterType<Interface.Patient.IConsultPatientWorkflowProxy, Proxy.Patient.ConsultPatientWorkflowProxy>();
      // The group proxy is made a container-controlled singleton before the next line resolves it,
      // so the named IWorkflowProxyBase instance is that same singleton.
      container.RegisterType<Interface.Group.IConsultPatientGroupWorkflowProxy, Proxy.Group.ConsultPatientGroupWorkflowProxy>(new ContainerControlledLifetimeManager());
      container.RegisterInstance<IWorkflowProxyBase>(typeof(Interface.Group.IConsultPatientGroupWorkflowProxy).Name, container.Resolve<Interface.Group.IConsultPatientGroupWorkflowProxy>());
      container.RegisterType<Interface.Group.IConsultTransactionGroupWorkflowProxy, Proxy.Group.ConsultTransactionGroupWorkflowProxy>(new ContainerControlledLifetimeManager());
      container.RegisterInstance<IWorkflowProxyBase>(typeof(Interface.Group.IConsultTransactionGroupWorkflowProxy).Name, container.Resolve<Interface.Group.IConsultTransactionGroupWorkflowProxy>());
      // From this line on, the proxies are mapped only to their interfaces; none is added as a
      // named IWorkflowProxyBase.
      container.RegisterType<Interface.Torsatro.IUnsubscribePatientWorkflowProxy, Proxy.Torsatro.UnsubscribePatientWorkflowProxy>(new ContainerControlledLifetimeManager());
      container.RegisterType<Interface.Torsatro.ISubscribePatientWorkflowProxy, Proxy.Torsatro.SubscribePatientWorkflowProxy>(new ContainerControlledLifetimeManager());
      // The refill and update-prescription-service proxies are mapped only by this static method,
      // not by the registry constructor.
      container.RegisterType<Interface.Prescription.IRefillPrescriptionWorkflowProxy, Proxy.Prescription.RefillPrescriptionWorkflowProxy>(new ContainerControlledLifetimeManager());
      container.RegisterType<Interface.Torsatro.IPatientPortalProcessRequestWorkflowProxy, Proxy.Torsatro.PatientPortalProcessRequestWorkflowProxy>(new ContainerControlledLifetimeManager());   
      container.RegisterType<Interface.Prescription.IUpdatePrescriptionServiceWorkflowProxy,Proxy.Prescription.UpdatePrescriptionServiceWorkflowProxy>(new ContainerControlledLifetimeManager());
      container.RegisterType<Interface.Prescription.IPrintSheetWorkflowProxy, Proxy.Prescription.PrintSheetWorkflowProxy>(new ContainerControlledLifetimeManager());
      container.RegisterType<Interface.Prescription.IBatchPreAuthorizedRefillsWorkflowProxy, Proxy.Prescription.BatchPreAuthorizedRefillsWorkflowProxy>(new ContainerControlledLifetimeManager());   
    }
  }
}
