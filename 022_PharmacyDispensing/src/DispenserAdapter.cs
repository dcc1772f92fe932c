/*
 * Turns a device type, or a messenger interface, into an object resolved from a Unity container.
 * The constructor stores the given container and immediately registers concrete messenger and
 * dispenser classes in it. Resolution therefore works only after construction, and the caller's
 * container is changed as a side effect. CreateMessenger and Create only pick the matching
 * interface and resolve it. Any type they do not list raises NotSupportedException rather than
 * returning null.
 */
using System;
using Pharmacy.Dispensing.FastFill;
using Pharmacy.Dispensing.Parata;
using Pharmacy.Dispensing.Pacmed;
using Pharmacy.Dispensing.SynMed;
using Pharmacy.Dispensing.ScriptPro;
using Pharmacy.Dispensing.KirbyLesterKLSR;
using Infrastructure.DataContract.CDM.Enum;
using Unity;

namespace Pharmacy.Dispensing
{
    public class DispenserAdapter : IDispenserAdapter
    {
        /// <summary>
        /// Shared with the caller, so registrations made here are visible to every other user of
        /// the same container.
        /// </summary>
        private readonly IUnityContainer _container;

        public DispenserAdapter(IUnityContainer container)
        {
            _container = container;
            ConfigureRegistry(container);
        }

        /// <summary>
        /// Compares typeof(T) against five messenger interfaces and casts the resolved object back
        /// to T. For example, CreateMessenger&lt;ISynMedMessenger&gt;() resolves the SynMed
        /// mapping, while a FastFill messenger type falls through to the exception.
        /// </summary>
        public T CreateMessenger<T>()
        {
            var type = typeof(T);

            if (type == typeof(IParataMessenger))
            {
                return (T)_container.Resolve<IParataMessenger>();
            }

            if (type == typeof(IScriptProMessenger))
            {
                return (T)_container.Resolve<IScriptProMessenger>();
            }

            if (type == typeof(IPacmedMessenger))
            {
                return (T)_container.Resolve<IPacmedMessenger>();
            }

            if (type == typeof(IPacmedLegacyMessenger))
            {
                return (T)_container.Resolve<IPacmedLegacyMessenger>();
            }

            if (type == typeof(ISynMedMessenger))
            {
                return (T)_container.Resolve<ISynMedMessenger>();
            }

            throw new NotSupportedException(
                string.Format("Cannot create messenger for type {0}", type));
        }

        /// <summary>
        /// Only Parata, FastFill, ScriptPro and KirbyLesterKLSR map to dispensers here. Any other
        /// DeviceType value, SynMed included, leaves the switch and throws.
        /// </summary>
        public IDispenser Create(DeviceType deviceType)
        {
            switch (deviceType)
            {
                case DeviceType.Parata:
                    return _container.Resolve<IParataDispenser>();
                case DeviceType.FastFill:
                    return _container.Resolve<IFastFillDispenser>();
                case DeviceType.ScriptPro:
                    return _container.Resolve<IScriptProDispenser>();
                case DeviceType.KirbyLesterKLSR:
                    return _container.Resolve<IKirbyLesterKLSRDispenser>();
            }

            throw new NotSupportedException(
                string.Format("Cannot create dispenser for device type {0}", deviceType));
        }

        /// <summary>
        /// RegisterType is called without a lifetime manager, so each Resolve returns a new
        /// instance. An unnamed registration for an interface already mapped in this container
        /// replaces the earlier mapping.
        /// </summary>
        private void ConfigureRegistry(IUnityContainer container)
        {
            container.RegisterType<IParataMessenger, ParataMessenger>();
            container.RegisterType<IParataDispenser, ParataDispenser>();

            container.RegisterType<IFastFillMessenger, FastFillMessenger>();
            container.RegisterType<IFastFillDispenser, FastFillDispenser>();

            container.RegisterType<IPacmedMessenger, PacmedMessenger>();
            container.RegisterType<IPacmedLegacyMessenger, PacmedLegacyMessenger>();

            container.RegisterType<ISynMedMessenger, SynMedMessenger>();

            container.RegisterType<IScriptProMessenger, ScriptProMessenger>();
            container.RegisterType<IScriptProDispenser, ScriptProDispenser>();

            container.RegisterType<IKirbyLesterKLSRMessenger, KirbyLesterKLSRMessenger>();
            container.RegisterType<IKirbyLesterKLSRDispenser, KirbyLesterKLSRDispenser>();
        }
    }
}
