// Small working replacement of the analytics SDK's facets: an event's core (scope, type) and the facets added to it.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.ADPDesktopSDK.Facets
{
    /// <summary>A facet of an analytics event: a part of what the event says.</summary>
    public abstract class Facet
    {
    }

    /// <summary>The core of an analytics event: where it comes from and what kind it is, with its other facets.</summary>
    public class Core : Facet
    {
        private readonly Dictionary<Type, Facet> m_facets = new Dictionary<Type, Facet>();

        public enum ScopeEnum
        {
            DesktopExternalData
        }

        public enum TypeEnum
        {
            ExternalData
        }

        public ScopeEnum Scope { get; set; }
        public TypeEnum Type { get; set; }

        /// <summary>The event's facet of that kind, added the first time it is asked for.</summary>
        public T Facet<T>() where T : Facet, new()
        {
            if (!m_facets.TryGetValue(typeof(T), out Facet facet))
            {
                facet = new T();
                m_facets[typeof(T)] = facet;
            }
            return (T)facet;
        }

        public IEnumerable<Facet> Facets => m_facets.Values.ToList();
    }

    /// <summary>The component an event comes from, with its attributes.</summary>
    public class Component : Facet
    {
        public string ComponentName { get; set; }
        public string ComponentType { get; set; }
        public IDictionary<string, string> Attributes { get; } = new SortedDictionary<string, string>();

        public void SetComponentAttribute(string name, string value)
        {
            Attributes[name] = value;
        }
    }
}
