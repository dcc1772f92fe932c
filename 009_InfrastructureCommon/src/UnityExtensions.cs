using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Security;
using Infrastructure.DataContract.Enum;
using Microsoft.Practices.EnterpriseLibrary.Common.Configuration;
using Unity;
using Unity.Lifetime;
using Microsoft.Practices.Unity.Configuration;
using Microsoft.Practices.Unity.InterceptionExtension;

namespace Infrastructure.Common;

/// <summary>
///     Extension methods for unity.
/// </summary>
public static class UnityExtensions
{
    /// <summary>
    ///     Register the type provided and attach a virtual method interceptor.
    /// </summary>
    /// <typeparam name="TRegister">Type to register.</typeparam>
    /// <param name="container">The container.</param>
    /// <param name="lifetimeManager">The life time manager.</param>
    public static void RegisterWithVirtualMethodInterceptor<TRegister>(this IUnityContainer container,
        LifetimeManager lifetimeManager = null)
        where TRegister : class
    {
        if (lifetimeManager != null)
        {
            container.RegisterType<TRegister>((ITypeLifetimeManager)lifetimeManager);
        }
        else
        {
            container.RegisterType<TRegister>();
        }

        container.Configure<Interception>().SetDefaultInterceptorFor<TRegister>(new VirtualMethodInterceptor());
    }

    /// <summary>
    ///     Register the type and interface provided and attach a virtual method interceptor.
    /// </summary>
    /// <typeparam name="TInterface">The interface type.</typeparam>
    /// <typeparam name="TType">The type to register.</typeparam>
    /// <param name="container">The container.</param>
    public static void RegisterWithVirtualMethodInterceptor<TInterface, TType>(this IUnityContainer container)
        where TType : class, TInterface
    {
        // Province None registers the default, unnamed mapping.
        container.RegisterWithVirtualMethodInterceptor<TInterface, TType>(EnumCanadaProvince.None);
    }

    /// <summary>
    ///     Register the type and interface provided and attach a virtual method interceptor.
    /// </summary>
    /// <typeparam name="TInterface">The interface type.</typeparam>
    /// <typeparam name="TType">The type to register.</typeparam>
    /// <param name="container">The container.</param>
    /// <param name="provinceCollection">The provinces.</param>
    public static void RegisterWithVirtualMethodInterceptor<TInterface, TType>(this IUnityContainer container, 
        IEnumerable<EnumCanadaProvince> provinceCollection) where TType : class, TInterface
    {
        foreach (var province in provinceCollection)
        {
            container.RegisterWithVirtualMethodInterceptor<TInterface, TType>(province);    
        }
    }

    public static void RegisterWithVirtualMethodInterceptor<TInterface, TType>(this IUnityContainer container, 
        IEnumerable<FastUserAccess> fastUserAccessCollection) where TType : class, TInterface
    {
        foreach (var fastUserAccess in fastUserAccessCollection)
        {
            container.RegisterWithVirtualMethodInterceptor<TInterface, TType>(fastUserAccess);    
        }
    }

    /// <summary>
    ///     Register the type and interface provided and attach a virtual method interceptor.
    /// </summary>
    /// <typeparam name="TInterface">The interface type.</typeparam>
    /// <typeparam name="TType">The type to register.</typeparam>
    /// <param name="container">The container.</param>
    /// <param name="province">The province.</param>
    public static void RegisterWithVirtualMethodInterceptor<TInterface, TType>(this IUnityContainer container,
        EnumCanadaProvince province)
        where TType : class, TInterface
    {
        // None maps to an unnamed registration. Any other province yields a named registration
        // whose key is the province followed by the interface name, so each province can resolve
        // its own implementation.
        container.RegisterType<TInterface, TType>(
            province.Equals(EnumCanadaProvince.None) ? null : TypeIdentifier.GetIdentifier<TInterface>(province)).Configure<Interception>().
            SetDefaultInterceptorFor<TType>(new VirtualMethodInterceptor());
    }

    /// <summary>
    ///     Register the type and interface provided and attach a virtual method interceptor.
    /// </summary>
    /// <typeparam name="TInterface">The interface type.</typeparam>
    /// <typeparam name="TType">The type to register.</typeparam>
    /// <param name="container">The container.</param>
    /// <param name="fastAcesssMode">The fastAccessMode.</param>
    public static void RegisterWithVirtualMethodInterceptor<TInterface, TType>(this IUnityContainer container,
        FastUserAccess fastAcesssMode)
        where TType : class, TInterface
    {
        // FastUserAccess has no unnamed case: every value, including any default one, gets a named
        // registration.
        container.RegisterType<TInterface, TType>(TypeIdentifier.GetIdentifier<TInterface>(fastAcesssMode)).Configure
            <Interception>().SetDefaultInterceptorFor<TType>(new VirtualMethodInterceptor());
    }

    /// <summary>
    ///     Register the type and interface provided and attach a virtual method interceptor.
    /// </summary>
    /// <typeparam name="TInterface">The interface type.</typeparam>
    /// <typeparam name="TType">The type to register.</typeparam>
    /// <param name="container">The container.</param>
    /// <param name="lifetimeManager">The lifetime manager.</param>
    public static void RegisterWithVirtualMethodInterceptor<TInterface, TType>(this IUnityContainer container,
        LifetimeManager lifetimeManager)
        where TType : class, TInterface
    {
        // Interception is attached to TType, the concrete type, because virtual method
        // interception subclasses the implementation and not the interface.
        container.RegisterType<TInterface, TType>((ITypeLifetimeManager)lifetimeManager).Configure<Interception>().SetDefaultInterceptorFor<TType>(new VirtualMethodInterceptor());
    }

    /// <summary>
    ///     Overrides the current container registration with a unity configuration file.
    /// </summary>
    /// <param name="container">The unity container.</param>
    /// <param name="file">The file of the unity configuration.</param>
    /// <param name="configSectionName">The unity configuration section name.</param>
    /// <param name="unityContainerName">The unity container name to load.</param>
    /// <returns>True if the registration has been changed by the file, false otherwise.</returns>
    public static bool OverrideWithConfigFile(this IUnityContainer container, FileInfo file, string configSectionName,
        string unityContainerName)
    {
        // The arguments are checked before the try block, so these exceptions reach the caller.
        // Note that ArgumentException is caught only inside the try.
        if (container == null)
        {
            throw new ArgumentNullException("container");
        }

        if (file == null)
        {
            throw new ArgumentNullException("file");
        }

        if (!file.Exists)
        {
            throw new ArgumentException("The file must exist", "file");
        }

        if (configSectionName == null)
        {
            throw new ArgumentNullException("configSectionName");
        }

        // An empty container name is allowed here, unlike an empty section name.
        if (configSectionName.Length <= 0)
        {
            throw new ArgumentException("The config section name can't be empty.", "configSectionName");
        }

        if (unityContainerName == null)
        {
            throw new ArgumentNullException("unityContainerName");
        }

        var res = false;
        try
        {
            var configurationSource = new FileConfigurationSource(file.FullName);
            var section = configurationSource.GetSection(configSectionName) as UnityConfigurationSection;
            // The container name is matched case-insensitively, and the section is applied only
            // when a matching container exists.
            if (section != null && section.Containers.Count > 0 &&
                section.Containers.Any(ce => ce.Name.Equals(unityContainerName, StringComparison.InvariantCultureIgnoreCase)))
            {
                section.Configure(container, unityContainerName);
                res = true;
            }
        }
        catch (ArgumentException)
        {
        }
        catch (ConfigurationException)
        {
        }
        catch (IOException)
        {
        }
        catch (UnauthorizedAccessException)
        {
        }
        catch (NotSupportedException)
        {
        }
        catch (SecurityException)
        {
        }

        return res;
    }
}
