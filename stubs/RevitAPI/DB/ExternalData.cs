// Plain stand-in of the host's external data: link types a server owns (a data source and the server's
// properties), their placed instances, and the manager that loads, places, reloads, unloads and removes them (a link
// loaded from a file picked in its dialogs gets the file's path, path type and size as properties).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public enum ExternalDataTypeStatus
    {
        Undefined,
        LoadedIntoMemory,
        NotLoaded,
        Missing,
        Corrupt
    }

    public enum LinkedFileStatus
    {
        Undefined,
        Loaded,
        NotLoaded,
        Missing,
        Error
    }

    /// <summary>A link type: the file it reads, whether it is loaded, and the properties its server keeps.</summary>
    public class ExternalDataType : Element
    {
        private Dictionary<string, string> m_properties;

        public ExternalDataType(Guid serverId, string dataSource, IDictionary<string, string> properties)
        {
            ServerId = serverId;
            DataSource = dataSource;
            m_properties = new Dictionary<string, string>(properties ?? new Dictionary<string, string>());
        }

        public Guid ServerId { get; }
        public string DataSource { get; set; }
        public bool IsLoaded { get; set; }
        public Transform InitialTransform { get; private set; }

        public IDictionary<string, string> GetPropertiesInformation() => new Dictionary<string, string>(m_properties);

        /// <returns>The property's value, or null when the link has no such property.</returns>
        public string GetProperty(string name) => m_properties.TryGetValue(name, out string value) ? value : null;

        public void SetProperty(string name, string value) => m_properties[name] = value;

        /// <summary>The placement that the next instance placed by ExternalDataTypeManager.AddLink gets.</summary>
        public void SetInitialTransform(Transform transform) => InitialTransform = transform;

        internal ExternalDataType Copy()
        {
            var copy = (ExternalDataType)MemberwiseClone();
            copy.m_properties = new Dictionary<string, string>(m_properties);
            return copy;
        }

        internal void TakePropertiesOf(ExternalDataType edited)
        {
            m_properties = new Dictionary<string, string>(edited.m_properties);
        }
    }

    /// <summary>A placed instance of a link type.</summary>
    public class ExternalDataInstance : Element
    {
        public ExternalDataInstance(ElementId typeId, Transform transform)
        {
            TypeId = typeId;
            Transform = transform;
        }

        public ElementId TypeId { get; }
        public Transform Transform { get; }
    }

    /// <summary>
    /// The host's side of external data. It hands out copies of link types: an edited copy takes effect
    /// through UpdateExternalDataTypeForLink, and its initial transform through AddLink. Ids that are no link
    /// type of the document are passed over.
    /// </summary>
    public static class ExternalDataTypeManager
    {
        public static IDictionary<ElementId, ExternalDataType> GetExternalDataTypes(Document document, Guid serverId)
        {
            var types = new SortedDictionary<ElementId, ExternalDataType>();
            foreach (ExternalDataType type in document.Elements.OfType<ExternalDataType>().Where(t => t.ServerId == serverId))
            {
                types.Add(type.Id, type.Copy());
            }
            return types;
        }

        public static ExternalDataType GetExternalDataType(Document document, ElementId id)
        {
            return (document.GetElement(id) as ExternalDataType)?.Copy();
        }

        public static ISet<ElementId> GetInstancesOfExternalDataType(Document document, ExternalDataType type)
        {
            return new SortedSet<ElementId>(document.Elements.OfType<ExternalDataInstance>()
                .Where(i => i.TypeId == type.Id).Select(i => i.Id));
        }

        /// <summary>Places an instance of the type with the type's initial transform.</summary>
        public static void AddLink(Document document, ExternalDataType type)
        {
            document.AddElement(new ExternalDataInstance(type.Id, type.InitialTransform ?? Transform.Identity) { Name = type.Name });
        }

        /// <summary>Loads the link again; reload from first asks the user for a local file to read instead.</summary>
        public static void ReloadLink(Document document, ElementId id, bool reloadFrom)
        {
            if (document.GetElement(id) is not ExternalDataType type)
            {
                return;
            }
            if (reloadFrom)
            {
                string picked = StandInHost.AskForFile("Reload " + type.Name + " from");
                if (picked == null)
                {
                    return;
                }
                LoadFrom(type, picked, "Absolute");
            }
            type.IsLoaded = true;
        }

        public static void UnloadLink(Document document, ElementId id)
        {
            if (document.GetElement(id) is ExternalDataType type)
            {
                type.IsLoaded = false;
            }
        }

        /// <summary>Removes the link type with every instance placed of it.</summary>
        public static void RemoveLinkType(Document document, ElementId id)
        {
            if (document.GetElement(id) is not ExternalDataType type)
            {
                return;
            }
            foreach (ElementId instanceId in GetInstancesOfExternalDataType(document, type))
            {
                document.RemoveElement(instanceId);
            }
            document.RemoveElement(id);
        }

        public static void UpdateExternalDataTypeForLink(Document document, ElementId id, ExternalDataType edited)
        {
            (document.GetElement(id) as ExternalDataType)?.TakePropertiesOf(edited);
        }

        /// <summary>
        /// The host's Add dialog for the server's links: local files when isImplicit, else the cloud. The file
        /// picked becomes a loaded link type of that server, its id the file's name.
        /// </summary>
        public static void OnAddLink_Click(Document document, Guid serverId, bool isImplicit)
        {
            string picked = StandInHost.AskForFile("Add " + (isImplicit ? "local" : "cloud") + " link for server " + serverId);
            if (picked != null)
            {
                string name = Path.GetFileName(picked);
                var type = new ExternalDataType(serverId, picked, new Dictionary<string, string> { ["id"] = name }) { Name = name, IsLoaded = true };
                LoadFrom(type, picked, isImplicit ? "Absolute" : "Cloud");
                document.AddElement(type);
            }
        }

        /// <summary>The link reads the file: its path, path type and, where the file exists, its size follow it.</summary>
        private static void LoadFrom(ExternalDataType type, string file, string pathType)
        {
            type.DataSource = file;
            type.SetProperty("path", file);
            type.SetProperty("pathType", pathType);
            if (File.Exists(file))
            {
                type.SetProperty("size", (new FileInfo(file).Length / 1048576.0).ToString("0.#") + " MB");
            }
        }
    }
}
