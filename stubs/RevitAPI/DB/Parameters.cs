// Plain stand-in of the host's shared parameters: type ids, external definitions, bindings of a definition to
// categories (the document's binding map), the creation factory, and the registries of the providers behind a
// parameter shown as a button (its value and its click).
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace Autodesk.Revit.DB
{
    public class ForgeTypeId
    {
        public ForgeTypeId(string typeId)
        {
            TypeId = typeId;
        }

        public string TypeId { get; }

        public override string ToString() => TypeId;
    }

    public static class SpecTypeIdInternal
    {
        public static ForgeTypeId ExternalButton { get; } = new ForgeTypeId("spec:externalButton");
    }

    public static class GroupTypeId
    {
        public static ForgeTypeId Visualization { get; } = new ForgeTypeId("group:visualization");
    }

    public abstract class Definition
    {
        public string Name { get; protected set; }
    }

    public class ExternalDefinitionCreationOptions
    {
        public ExternalDefinitionCreationOptions(string name, ForgeTypeId type)
        {
            Name = name;
            Type = type;
        }

        public string Name { get; }
        public ForgeTypeId Type { get; }
        public Guid GUID { get; set; } = Guid.NewGuid();
    }

    /// <summary>A shared parameter's definition: the same parameter wherever its Guid is.</summary>
    public class ExternalDefinition : Definition
    {
        private ExternalDefinition(ExternalDefinitionCreationOptions options)
        {
            Name = options.Name;
            GUID = options.GUID;
        }

        public Guid GUID { get; }

        public static ExternalDefinition Create(ExternalDefinitionCreationOptions options) => new ExternalDefinition(options);
    }

    public abstract class Binding
    {
    }

    public abstract class ElementBinding : Binding
    {
        protected ElementBinding(CategorySet categories)
        {
            Categories = categories;
        }

        public CategorySet Categories { get; }
    }

    /// <summary>Binds a parameter to the types of elements of its categories.</summary>
    public class TypeBinding : ElementBinding
    {
        internal TypeBinding(CategorySet categories) : base(categories)
        {
        }
    }

    /// <summary>The document's parameters and what each is bound to; a shared one is known by its Guid.</summary>
    public class BindingMap
    {
        private readonly List<(Definition Definition, Binding Binding, ForgeTypeId Group)> m_bindings = new List<(Definition, Binding, ForgeTypeId)>();

        /// <returns>The definition's binding, or null when it has none.</returns>
        public Binding this[Definition definition] => Find(definition).Binding;

        /// <returns>False when the definition is bound already.</returns>
        public bool Insert(Definition definition, Binding binding, ForgeTypeId groupTypeId)
        {
            if (Find(definition).Binding != null)
            {
                return false;
            }
            m_bindings.Add((definition, binding, groupTypeId));
            return true;
        }

        private (Definition Definition, Binding Binding, ForgeTypeId Group) Find(Definition definition)
        {
            return m_bindings.FirstOrDefault(b => b.Definition is ExternalDefinition shared && definition is ExternalDefinition other
                ? shared.GUID == other.GUID
                : b.Definition.Name == definition.Name);
        }
    }

    public interface IParamDefExternalButtonValueProvider
    {
        string GetStringRepresentation(Document doc, ElementId elemId, ElementId paramId);
        string GetParameterName(Document doc, ElementId paramId);
        UpdaterId GetProviderId();
        string GetProviderName();
        bool ShouldBeListed(Document doc);
    }

    /// <summary>The providers of the values of parameters shown as a button, by the parameter's Guid.</summary>
    public static class ParamDefExternalButtonValueProviderRegistry
    {
        private static readonly Dictionary<Guid, IParamDefExternalButtonValueProvider> s_providers = new Dictionary<Guid, IParamDefExternalButtonValueProvider>();

        public static void RegisterProvider(Guid parameterGuid, IParamDefExternalButtonValueProvider provider) => s_providers[parameterGuid] = provider;

        public static void UnregisterProvider(Guid parameterGuid) => s_providers.Remove(parameterGuid);

        /// <returns>The provider the host asks for the parameter's value, or null when none is registered.</returns>
        public static IParamDefExternalButtonValueProvider GetProvider(Guid parameterGuid) =>
            s_providers.TryGetValue(parameterGuid, out var provider) ? provider : null;
    }
}

namespace Autodesk.Revit.UI
{
    public interface IParamDefExternalButtonUIProvider
    {
        bool OnClickedButton(Document doc, ElementId elemId, ElementId paramId);
        UpdaterId GetProviderId();
        string GetProviderName();
    }

    /// <summary>The providers the host calls when the user clicks a parameter's button, by the parameter's Guid.</summary>
    public static class ParamDefExternalButtonUIProviderRegistry
    {
        private static readonly Dictionary<Guid, IParamDefExternalButtonUIProvider> s_providers = new Dictionary<Guid, IParamDefExternalButtonUIProvider>();

        public static void RegisterProvider(Guid parameterGuid, IParamDefExternalButtonUIProvider provider) => s_providers[parameterGuid] = provider;

        public static void UnregisterProvider(Guid parameterGuid) => s_providers.Remove(parameterGuid);
    }
}

namespace Autodesk.Revit.Creation
{
    /// <summary>The application's factory of new objects.</summary>
    public class Application
    {
        public CategorySet NewCategorySet() => new CategorySet();

        public TypeBinding NewTypeBinding(CategorySet categorySet) => new TypeBinding(categorySet);
    }
}
