// Stand-in for the host framework's component foundation
// (torneTec.Veos.Common.Libraries.VeosCore.ComponentFoundation), which can't be had here. It does
// only what the host does to this component: load it, and hand out the part that provides its port.
namespace torneTec.Veos.Common.Libraries.VeosCore.ComponentFoundation
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;

    /// <summary>
    /// Names the port type that a component provides through one of its parts.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class MultiPortProviderAttribute : Attribute
    {
        public MultiPortProviderAttribute(Type portType)
        {
            PortType = portType;
        }

        public Type PortType { get; private set; }
    }

    /// <summary>
    /// The base of a component that the host loads.
    /// </summary>
    public abstract class ComponentBase
    {
        private readonly List<object> parts = new List<object>();

        /// <summary>
        /// Does what the host does when it loads a component: creates its parts, then connects
        /// its required ports.
        /// </summary>
        public void Load()
        {
            CreateParts();
            ConnectRequiredInternal();
        }

        /// <summary>
        /// Hands out the part that provides the port type named by the MultiPortProvider attribute.
        /// </summary>
        public object GetProvidedPort()
        {
            Type portType = GetType().GetCustomAttribute<MultiPortProviderAttribute>().PortType;
            return parts.First(portType.IsInstanceOfType);
        }

        protected T CreateIncludedComponentPart<T>() where T : new()
        {
            T part = new T();
            parts.Add(part);
            return part;
        }

        protected abstract void CreateParts();

        protected abstract void ConnectRequiredInternal();
    }
}
